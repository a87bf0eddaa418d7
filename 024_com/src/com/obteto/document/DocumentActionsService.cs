/*
 * Implements DocumentActions with single and array forms of get, update and delete; the get and
 * update methods return null and the delete methods have empty bodies.
 */
namespace com.obteto.document
{
	/// <summary>
	/// Gets, gets a list of, saves and deletes document(s).
	/// </summary>
	public class DocumentActionsService : DocumentActions
	{
		public DocumentActionsService()
		{
		}
		public DocumentInfo getDocument(DocumentInfo p1)
		{
			return null;
		}
		public void deleteDocument(DocumentInfo p1)
		{
		}
		public DocumentInfo updateDocument(DocumentInfo p1)
		{
			return null;
		}
		public DocumentInfo[] getDocuments(DocumentInfo[] p1)
		{
			return null;
		}
		public DocumentInfo[] updateDocuments(DocumentInfo[] p1)
		{
			return null;
		}
		public void deleteDocuments(DocumentInfo[] p1)
		{
		}
	}

}

/*
 * Warning for truncated data whose constructors call the parameterless base constructor and keep
 * none of their arguments, while each getter returns a fixed value.
 */
using java.lang;
namespace java.sql
{
	public class DataTruncation : SQLWarning
	{
		/// <summary>
		/// Whatever is passed, getIndex() later yields 1 and getRead() yields true, since nothing
		/// here stores index or read.
		/// </summary>
		public DataTruncation(int index, bool parameter, bool read, int dataSize, int transferSize) : base()
		{
		}

		public DataTruncation(int index, bool parameter, bool read, int dataSize, int transferSize, Throwable cause) : base()
		{
		}

		public virtual int getIndex()
		{
			return 1;
		}

		public virtual int getDataSize()
		{
			return 1;
		}

		public virtual bool getParameter()
		{
			return true;
		}

		public virtual bool getRead()
		{
			return true;
		}

		public virtual int getTransferSize()
		{
			return 1;
		}
	}

}

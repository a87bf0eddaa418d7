namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Defines an interface that allows an object to be serialized and deserialized to and from XML.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReplicable
  {
    /// <summary>
    /// Return an XML string representing an object.
    /// </summary>
    /// <returns></returns>
    string ToXml();
    /// <summary>
    /// Reconstitute the value(s) of the object using an XML string.
    /// </summary>
    /// <param name="xml"></param>
    void FromXml(string xml);

    /// <summary>
    /// Returns a JSON string representing the object. It is the JSON counterpart of ToXml, and its
    /// output must be readable by FromJson.
    /// </summary>
    string ToJson();

    /// <summary>
    /// Reconstitutes the value or values of the object from a JSON string written by ToJson.
    /// </summary>
    void FromJson(string json);
  }
}

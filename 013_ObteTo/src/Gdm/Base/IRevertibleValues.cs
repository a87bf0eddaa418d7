namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes an interface to an object that allows its internal values to be saved, 
  /// reset to their default values, and reverted back to their previously saved values.
  /// </summary>
  /// <description>
  /// Changing its own values, i.e. setDefaultValue, does not change the values saved internally,
  /// i.e. reset or Revert methods. However, by invoking the Commit method any values changed
  /// since instantiation of the object, or after the last invocation of the Commit method,
  /// can be saved so they can be revertedtto at a later time.
  /// </description>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IRevertibleValues
  {
    /// <summary>
    /// Gets/Sets collection monitoring and Revert capability switch.
    /// </summary>
    bool Revertible { get; set; }
    /// <summary>
    /// True when collection's default contents have been changed.
    /// </summary>
    bool Changed { get; }

    /// <summary>
    /// Checks if the value at the specified index has been changed.
    /// </summary>
    /// <param name="index">Base zero index of value in collection to check</param>
    /// <returns>Whether the value at the specified index has been changed</returns>
    bool HasChanged(int index);

    /// <summary>
    /// Resets collection to previously saved content.
    /// </summary>
    void RevertAll();
    /// <summary>
    /// Resets values at specified indices to previously saved contents.
    /// </summary>
    /// <param name="indexes"></param>
    void Revert(int[] indexes);
    /// <summary>
    /// Resets the value at the specified index to the previously saved content.
    /// </summary>
    /// <param name="index"></param>
    void Revert(int index);

    /// <summary>
    /// Saves the default values of the indexed values object for later reverting.
    /// </summary>
    void Commit();

    /// <summary>
    /// Returns the indices of the values that have changed.
    /// </summary>
    /// <returns>Indexes of the changed data values</returns>
    int[] GetIndexes();
  }

  /// <summary>
  /// Exposes typed access to the saved and current values of a revertible object.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IRevertibleValues<T> : IRevertibleValues
  {
    /// <summary>
    /// Returns the previously saved value at the specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    T OldValue(int index);
    /// <summary>
    /// Assigns a value at the specified index that can later be reverted.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="newValue"></param>
    void SetRevertibleValue(int index, T newValue);
    /// <summary>
    /// Assigns the saved value at the specified index.
    /// </summary>
    /// <param name="index"></param>
    /// <param name="newValue"></param>
    void SetOriginalValue(int index, T newValue);
  }
}

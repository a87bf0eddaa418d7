/*
 * StoreData holds a named record (name, description, a system flag) with four lazily created
 * collections and a keyed bag of string values, which callers read and write as plain text, as
 * binary-encoded objects or as XML-serialized values. The outer class's key/value methods forward
 * to the nested StoreDataItems collection. That collection finds items by key and creates, updates
 * or removes them, while each StoreDataItem keeps one Value string and converts it to and from
 * objects. Read and remove calls never create the bag; set calls go through the DataItems getter,
 * which creates it on first use. XML and JSON import build a separate instance and copy it into
 * this one through CopyFrom, the same method Clone relies on.
 */
namespace ObteTo.Gdm{[System.Serializable]
[System.Runtime.Serialization.DataContractAttribute]
public class StoreData : ObteTo.Gdm.Base.IEntity<ObteTo.Gdm.StoreData>, ObteTo.Gdm.Base.IReadOnlyEntity<ObteTo.Gdm.StoreData>, ObteTo.Gdm.Base.ICloneable<ObteTo.Gdm.StoreData>, ObteTo.Gdm.Base.ICopyable<ObteTo.Gdm.StoreData>, ObteTo.Gdm.Base.IReplicable {
private string _Name;

private string _Description;

/// <summary>
/// Collection fields start null and are created by their property getters on first read, so a null
/// field and an empty collection both count as having no items.
/// </summary>
private ObteTo.Gdm.Base.StringCollection _Uris;

private ObteTo.Gdm.Base.PropertyItems _Properties;

private ObteTo.Gdm.Base.NodeItems _Nodes;

/// <summary>
/// Holds the key/value bag; stays null until a set method or the DataItems getter needs it, which
/// is why the forwarding methods below test it before use.
/// </summary>
private ObteTo.Gdm.StoreData.StoreDataItems _DataItems;

private bool _IsSystem;

/// <summary>
/// Free slot for the caller; CopyFrom does not copy it and Reset does not clear it.
/// </summary>
private object _Tag;

public virtual string ToXml() {
        return ObteTo.Gdm.Base.BaseGlobals.ConvertToXml<ObteTo.Gdm.StoreData>(this);
    }

    /// <summary>
    /// Parses into a separate instance and copies that in, so every field CopyFrom writes is
    /// overwritten while Tag keeps its value.
    /// </summary>
    public virtual void FromXml(string xml) {
        CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromXml<ObteTo.Gdm.StoreData>(xml));
    }

    public virtual string ToJson() {
        return ObteTo.Gdm.Base.BaseGlobals.ConvertToJson<ObteTo.Gdm.StoreData>(this);
    }

    public virtual void FromJson(string json) {
        CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromJson<ObteTo.Gdm.StoreData>(json));
    }

        /// <summary>
        /// Builds the copy through CopyTo, which calls CopyFrom on the new instance, so a clone
        /// carries exactly the fields CopyFrom copies and its Tag stays null.
        /// </summary>
        public ObteTo.Gdm.StoreData Clone() {
        ObteTo.Gdm.StoreData clone = new ObteTo.Gdm.StoreData();
        
        CopyTo(clone);
        
        return clone;
    }

    /// <summary>
    /// Scalars are copied by value. Each collection is read from the source's field rather than its
    /// property, so a null collection stays null instead of being created empty on the source; a
    /// non-null one is replaced by its Clone result. The casts to Entities select that base class's
    /// Clone for Properties and Nodes. A null argument throws NullReferenceException on the first
    /// line.
    /// </summary>
    public virtual void CopyFrom(ObteTo.Gdm.StoreData data) {
        _Name = data.Name;
        
        _Description = data.Description;
        
        _IsSystem = data.IsSystem;
        
        _Uris = ((data._Uris == null) ? null : data._Uris.Clone());
        _Properties = ((data._Properties == null) ? null : ((ObteTo.Gdm.Base.Entities<ObteTo.Gdm.Base.PropertyItems, ObteTo.Gdm.Base.PropertyItem>)data._Properties).Clone());
        _Nodes = ((data._Nodes == null) ? null : ((ObteTo.Gdm.Base.Entities<ObteTo.Gdm.Base.NodeItems, ObteTo.Gdm.Base.NodeItem>)data._Nodes).Clone());
        _DataItems = ((data._DataItems == null) ? null : data._DataItems.Clone());
    }

    /// <summary>
    /// Copies in the reverse direction by asking the target to CopyFrom this object, so both
    /// directions share one set of copy rules.
    /// </summary>
    public virtual void CopyTo(ObteTo.Gdm.StoreData data) {
        data.CopyFrom(this);
    }

    [System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
[ObteTo.Gdm.Base.GdmElementAttribute(ObteTo.Gdm.Base.GdmElementFlags.CanRead | ObteTo.Gdm.Base.GdmElementFlags.CanWrite)]
public string Name {
    get {
        return _Name;
    }
    set {
        _Name = value;
    }
}

[System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
[ObteTo.Gdm.Base.GdmElementAttribute(ObteTo.Gdm.Base.GdmElementFlags.CanRead | ObteTo.Gdm.Base.GdmElementFlags.CanWrite)]
public string Description {
    get {
        return _Description;
    }
    set {
        _Description = value;
    }
}

[System.Runtime.Serialization.DataMemberAttribute()]
[ObteTo.Gdm.Base.GdmElementAttribute(ObteTo.Gdm.Base.GdmElementFlags.CanRead | ObteTo.Gdm.Base.GdmElementFlags.CanWrite)]
public bool IsSystem {
    get {
        return _IsSystem;
    }
    set {
        _IsSystem = value;
    }
}

/// <summary>
/// Never returns null: on first read it stores and returns a new empty collection, so code that
/// only reads Uris leaves the field non-null though HasUris stays false.
/// </summary>
[System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
public ObteTo.Gdm.Base.StringCollection Uris {
    get {
        return _Uris ?? (_Uris = new ObteTo.Gdm.Base.StringCollection());
    }
    set {
        _Uris = value;
    }
}

/// <summary>
/// Checks the field, not the property, so asking does not create a collection; true only when at
/// least one entry exists.
/// </summary>
public bool HasUris { 
get {
    return (_Uris != null) && (_Uris.Count > 0);
} 
}

[System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
public ObteTo.Gdm.Base.PropertyItems Properties {
    get {
        return _Properties ?? (_Properties = new ObteTo.Gdm.Base.PropertyItems());
    }
    set {
        _Properties = value;
    }
}

public bool HasProperties { 
get {
    return (_Properties != null) && (_Properties.Count > 0);
} 
}

[System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
public ObteTo.Gdm.Base.NodeItems Nodes {
    get {
        return _Nodes ?? (_Nodes = new ObteTo.Gdm.Base.NodeItems());
    }
    set {
        _Nodes = value;
    }
}

public bool HasNodes { 
get {
    return (_Nodes != null) && (_Nodes.Count > 0);
} 
}

/// <summary>
/// Set methods such as SetText and SetObject reach the bag through this getter, which is what
/// creates it; assigning null brings back the no-bag state the read methods handle.
/// </summary>
[System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
public ObteTo.Gdm.StoreData.StoreDataItems DataItems {
    get {
        return _DataItems ?? (_DataItems = new ObteTo.Gdm.StoreData.StoreDataItems());
    }
    set {
        _DataItems = value;
    }
}

public bool HasDataItems { 
get {
    return (_DataItems != null) && (_DataItems.Count > 0);
} 
}

 

        /// <summary>
        /// Read helpers test the field instead of using DataItems, so a lookup on a record with no
        /// bag returns the default without creating one: GetText("x", "none") on a new StoreData
        /// returns "none" and HasDataItems stays false.
        /// </summary>
        public string GetText(string key, string defaultValue) {
        return _DataItems != null ? _DataItems.GetText(key, defaultValue) : defaultValue;
    }
        public string GetText(string key)
    {
        return _DataItems?.GetText(key);
    }
        /// <summary>
        /// Goes through the DataItems getter, so the first set creates the bag.
        /// </summary>
        public void SetText(string key, string value)
    {
        DataItems.SetText(key, value);
    }
        public string RemoveText(string key, string defaultValue)
    {
        return _DataItems != null ? _DataItems.RemoveText(key, defaultValue) : defaultValue;
    }
        public string RemoveText(string key)
    {
        return _DataItems?.RemoveText(key);
    }
        public object GetObject(string key, object defaultValue)
    {
        return _DataItems != null ? _DataItems.GetObject(key, defaultValue) : defaultValue;
    }
        public object GetObject(string key)
    {
        return _DataItems?.GetObject(key);
    }
        public T GetObject<T>(string key, T defaultValue)
    {
        return (_DataItems != null) ? _DataItems.GetObject<T>(key, defaultValue) : defaultValue;
    }

        public T GetObject<T>(string key)
    {
        return (_DataItems != null) ? _DataItems.GetObject<T>(key) : default(T);
    }
        public void SetObject(string key, object value)
    {
        DataItems.SetObject(key, value);
    }
        public object RemoveObject(string key, object defaultValue)
    {
        return _DataItems != null ? _DataItems.RemoveObject(key, defaultValue) : defaultValue;
    }
        public object RemoveObject(string key)
    {
        return _DataItems?.RemoveObject(key);
    }
        public T RemoveObject<T>(string key, T defaultValue)
    {
        return (_DataItems != null) ? _DataItems.RemoveObject<T>(key, defaultValue) : defaultValue;
    }

        public T RemoveObject<T>(string key)
    {
        return (_DataItems != null) ? _DataItems.RemoveObject<T>(key) : default(T);
    }
        /// <summary>
        /// The type given here is what XmlSerializer reads with, so it should be one that can read
        /// the XML written when the value was set.
        /// </summary>
        public object GetSerialized(string key, System.Type type, object defaultValue)
    {
        return _DataItems != null ? _DataItems.GetSerialized(key, type, defaultValue) : defaultValue;
    }
        public object GetSerialized(string key, System.Type type)
    {
        return _DataItems?.GetSerialized(key, type);
    }
        public T GetSerialized<T>(string key, T defaultValue)
    {
        return (_DataItems != null) ? _DataItems.GetSerialized<T>(key, defaultValue) : defaultValue;
    }

        public T GetSerialized<T>(string key)
    {
        return (_DataItems != null) ? _DataItems.GetSerialized<T>(key) : default(T);
    }
        public void SetSerialized(string key, object value, System.Type type)
    {
        DataItems.SetSerialized(key, value, type);
    }
        public void SetSerialized<T>(string key, T value)
    {
        DataItems.SetSerialized<T>(key, value);
    }
        public object RemoveSerialized(string key, System.Type type, object defaultValue)
    {
        return _DataItems != null ? _DataItems.RemoveSerialized(key, type, defaultValue) : defaultValue;
    }
        public object RemoveSerialized(string key, System.Type type)
    {
        return _DataItems?.RemoveSerialized(key, type);
    }
        public T RemoveSerialized<T>(string key, T defaultValue)
    {
        return (_DataItems != null) ? _DataItems.RemoveSerialized<T>(key, defaultValue) : defaultValue;
    }

        public T RemoveSerialized<T>(string key)
    {
        return (_DataItems != null) ? _DataItems.RemoveSerialized<T>(key) : default(T);
    }
        /// <summary>
        /// Gives an empty sequence rather than null when there is no bag, so callers can enumerate
        /// without a null check.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetKeys()
    {
        return _DataItems?.GetKeys() ?? System.Linq.Enumerable.Empty<string>();
    }
        public bool ContainsKey(string key)
    {
        return (_DataItems != null) && _DataItems.Contains(key);
    }
        public void Remove(string key)
    {
        _DataItems?.Remove(key);
    }

        /// <summary>
        /// Replaces the bag with a new empty one instead of null, so afterwards DataItems returns
        /// that instance and HasDataItems is false.
        /// </summary>
        public void ClearData() {
        _DataItems = new ObteTo.Gdm.StoreData.StoreDataItems();
    }

    /// <summary>
    /// Computed from Name on every read and marked XmlIgnore, so it is not written to XML and
    /// follows any change to Name.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
public virtual string Uri {
    get {
        return ObteTo.Gdm.Base.UriBase.GetUri("storedata", new string[] {
                    this.Name});
    }
}

/// <summary>
/// XmlIgnore and no DataMember keep this out of both XML and data-contract output.
/// </summary>
[System.Xml.Serialization.XmlIgnore()]
public object Tag {
    get {
        return _Tag;
    }
    set {
        _Tag = value;
    }
}

/// <summary>
/// Looks only at the four collections: a record with a Name and Description but no items counts as
/// empty, and a collection created empty by its getter does not make it non-empty.
/// </summary>
public virtual bool IsEmpty() {
        return (!HasUris && (!HasProperties && (!HasNodes && !HasDataItems)));
    }

    /// <summary>
    /// Sets name, description and every collection field back to null, so the getters will create
    /// fresh collections; IsSystem and Tag keep their values.
    /// </summary>
    public virtual void Reset() {
        _Name = null;
        _Description = null;
        _Uris = null;
        _Properties = null;
        _Nodes = null;
        _DataItems = null;
    }

    public StoreData() {
    }

    /// <summary>
    /// Fills only name and description; every collection stays null until first use.
    /// </summary>
    public StoreData(string name, string description) : 
            this() {
        _Name = name;
        _Description = description;
    }

    /// <summary>
    /// Keys are compared with OrdinalIgnoreCase, so "Color" and "color" name the same entry. The
    /// set methods update the first match in place and append only when Find returns null, so they
    /// never add a second item for a key.
    /// </summary>
    [System.Serializable()]
    public class StoreDataItems : ObteTo.Gdm.Base.Entities<ObteTo.Gdm.StoreData.StoreDataItems, ObteTo.Gdm.StoreData.StoreDataItem> {
        public string GetText(string key, string defaultValue) {
            return this.GetText(key) ?? defaultValue;
        }

        public string GetText(string key) {
            return this.Find(key)?.GetText();
        }

        /// <summary>
        /// On update the existing item keeps its original key spelling: SetText("COLOR", "red")
        /// after SetText("Color", "blue") leaves one item with key "Color" and value "red". A
        /// string value picks the text constructor of StoreDataItem.
        /// </summary>
        public void SetText(string key, string value) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                ((System.Collections.ObjectModel.Collection<ObteTo.Gdm.StoreData.StoreDataItem>)this).Add(new ObteTo.Gdm.StoreData.StoreDataItem(key, value));
            }

            else {
                item.SetText(value);
            }
        }

        /// <summary>
        /// The default replaces a null value as well as a missing key, so a key whose stored value
        /// is null is still removed, but the default is returned.
        /// </summary>
        public string RemoveText(string key, string defaultValue) {
            return this.RemoveText(key) ?? defaultValue;
        }

        /// <summary>
        /// Reads the value before removing the item so it can be returned; a missing key returns
        /// null and changes nothing.
        /// </summary>
        public string RemoveText(string key) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                return null;
            }

            string value = item.GetText();
            
            this.Remove(item);
            
            return value;
        }

        public object GetObject(string key, object defaultValue) {
            return this.GetObject(key) ?? defaultValue;
        }

        public object GetObject(string key) {
            return this.Find(key)?.GetObject();
        }

        /// <summary>
        /// Uses an is test with no conversion: a value stored as int and read with T = long gives
        /// defaultValue, as do a missing key and an undecodable value.
        /// </summary>
        public T GetObject<T>(string key, T defaultValue) {
            object value = this.GetObject(key);
            
            return ((value is T)
                        ? ((T)(value))
                        : defaultValue);
        }

        /// <summary>
        /// Returns default(T) both for a missing key and for a mismatched value, so 0 from
        /// GetObject&lt;int&gt; cannot tell a stored zero from absence; ContainsKey can.
        /// </summary>
        public T GetObject<T>(string key) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            return ((item != null)
                        ? item.GetObject<T>()
                        : default(T));
        }

        /// <summary>
        /// The parameter is typed object, so the new item is built with the object constructor and
        /// stored binary-encoded even when the value is a string, unlike SetText.
        /// </summary>
        public void SetObject(string key, object value) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                ((System.Collections.ObjectModel.Collection<ObteTo.Gdm.StoreData.StoreDataItem>)this).Add(new ObteTo.Gdm.StoreData.StoreDataItem(key, value));
            }

            else {
                item.SetObject(value);
            }
        }

        public object RemoveObject(string key, object defaultValue) {
            return this.RemoveObject(key) ?? defaultValue;
        }

        /// <summary>
        /// The item is removed even when its value cannot be decoded; in that case null is
        /// returned.
        /// </summary>
        public object RemoveObject(string key) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                return null;
            }

            object value = item.GetObject();
            
            this.Remove(item);
            
            return value;
        }

        public T RemoveObject<T>(string key, T defaultValue) {
            object value = this.RemoveObject(key);
            
            return ((value is T)
                        ? ((T)(value))
                        : defaultValue);
        }

        /// <summary>
        /// As with the other remove methods, the item is removed even when its value is not a T,
        /// and default(T) is returned.
        /// </summary>
        public T RemoveObject<T>(string key) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                return default(T);
            }
            
            T value = item.GetObject<T>();
            
            this.Remove(item);
            
            return value;
        }

        public object GetSerialized(string key, System.Type type, object defaultValue) {
            return this.GetSerialized(key, type) ?? defaultValue;
        }

        public object GetSerialized(string key, System.Type type) {
            return this.Find(key)?.GetSerialized(type);
        }

        /// <summary>
        /// Passes typeof(T) as the serializer type and then applies an is test, so unreadable XML
        /// gives defaultValue.
        /// </summary>
        public T GetSerialized<T>(string key, T defaultValue) {
            object value = this.GetSerialized(key, typeof(T));
            
            return ((value is T)
                        ? ((T)(value))
                        : defaultValue);
        }

        /// <summary>
        /// Goes through the item's GetSerialized&lt;T&gt;, which casts without an is test; see that
        /// method for what happens on a null result.
        /// </summary>
        public T GetSerialized<T>(string key) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            return ((item != null)
                        ? item.GetSerialized<T>()
                        : default(T));
        }

        /// <summary>
        /// Uses the compile-time type T, not the runtime type of value, as the serializer type.
        /// </summary>
        public void SetSerialized<T>(string key, T value) {
            this.SetSerialized(key, value, typeof(T));
        }

        public void SetSerialized(string key, object value, System.Type type) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                ((System.Collections.ObjectModel.Collection<ObteTo.Gdm.StoreData.StoreDataItem>)this).Add(new ObteTo.Gdm.StoreData.StoreDataItem(key, value, type));
            }

            else {
                item.SetSerialized(value, type);
            }
        }

        public object RemoveSerialized(string key, System.Type type, object defaultValue) {
            return this.RemoveSerialized(key, type) ?? defaultValue;
        }

        public object RemoveSerialized(string key, System.Type type) {
            ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                return null;
            }
            
            object value = item.GetSerialized(type);
            
            this.Remove(item);
            
            return value;
        }

        public T RemoveSerialized<T>(string key, T defaultValue) {
            object value = this.RemoveSerialized(key, typeof(T));
            
            return ((value is T)
                        ? ((T)(value))
                        : defaultValue);
        }

        /// <summary>
        /// The item is removed only after GetSerialized&lt;T&gt; returns, so if that cast throws,
        /// the item stays in the collection.
        /// </summary>
        public T RemoveSerialized<T>(string key) {
                    ObteTo.Gdm.StoreData.StoreDataItem item = this.Find(key);
            
            if ((item == null)) {
                return default(T);
            }
            
            T value = item.GetSerialized<T>();
            
            this.Remove(item);
            
            return value;
        }

        /// <summary>
        /// Deferred: keys are read when the caller enumerates, so items added or removed before
        /// then are reflected.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetKeys() {
            return System.Linq.Enumerable.Select(this, ((sd) 
                            => sd.Key));
        }

        /// <summary>
        /// Linear scan returning the first match or null; a null key matches an item whose key is
        /// null, since string.Compare treats two nulls as equal.
        /// </summary>
        public ObteTo.Gdm.StoreData.StoreDataItem Find(string key) {
            return System.Linq.Enumerable.FirstOrDefault(this, ((p) 
                            => (string.Compare(p.Key, key, System.StringComparison.OrdinalIgnoreCase) == 0)));
        }

        /// <summary>
        /// Removes the item Find returns, that is, the first key match only.
        /// </summary>
        public void Remove(string key) {
            this.Remove(this.Find(key));
        }

        public bool Contains(string key) {
            return (this.Find(key) != null);
        }

        public StoreDataItems() : 
                base(30) {
        }

        public StoreDataItems(System.Collections.Generic.IEnumerable<ObteTo.Gdm.StoreData.StoreDataItem> items) : 
                base(items) {
        }
    }

    /// <summary>
    /// Holds one key and one Value string. Text is stored as is, objects as Base64 of
    /// BinaryFormatter output, and serialized values as Base64 of XmlSerializer output. Nothing
    /// records which form a Value holds, so reading through the wrong accessor gives the raw Base64
    /// text or, when decoding fails, null.
    /// </summary>
    [System.Serializable()]
[System.Runtime.Serialization.DataContractAttribute()]
    public class StoreDataItem : ObteTo.Gdm.Base.IEntity<ObteTo.Gdm.StoreData.StoreDataItem>, ObteTo.Gdm.Base.IReadOnlyEntity<ObteTo.Gdm.StoreData.StoreDataItem>, ObteTo.Gdm.Base.ICloneable<ObteTo.Gdm.StoreData.StoreDataItem>, ObteTo.Gdm.Base.ICopyable<ObteTo.Gdm.StoreData.StoreDataItem>, ObteTo.Gdm.Base.IReplicable {
        private string _Key;

        private string _Value;

        private object _Tag;

        public virtual string ToXml() {
            return ObteTo.Gdm.Base.BaseGlobals.ConvertToXml<ObteTo.Gdm.StoreData.StoreDataItem>(this);
        }

        public virtual void FromXml(string xml) {
            CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromXml<ObteTo.Gdm.StoreData.StoreDataItem>(xml));
        }

        public virtual string ToJson() {
            return ObteTo.Gdm.Base.BaseGlobals.ConvertToJson<ObteTo.Gdm.StoreData.StoreDataItem>(this);
        }

        public virtual void FromJson(string json) {
            CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromJson<ObteTo.Gdm.StoreData.StoreDataItem>(json));
        }

        public ObteTo.Gdm.StoreData.StoreDataItem Clone() {
            ObteTo.Gdm.StoreData.StoreDataItem clone = new ObteTo.Gdm.StoreData.StoreDataItem();
            
            CopyTo(clone);
            
            return clone;
        }

        /// <summary>
        /// Copies only the Key and Value strings; Tag is left as it is.
        /// </summary>
        public virtual void CopyFrom(ObteTo.Gdm.StoreData.StoreDataItem item) {
            _Key = item.Key;
            
            _Value = item.Value;
        }

        public virtual void CopyTo(ObteTo.Gdm.StoreData.StoreDataItem item) {
            item.CopyFrom(this);
        }

        public string GetText() {
            return _Value;
        }

        public void SetText(string value) {
            _Value = value;
        }

        /// <summary>
        /// Returns default(T) when the decoded value is null or of another type; no conversion is
        /// attempted.
        /// </summary>
        public T GetObject<T>() {
            object value = GetObject();
            
            return ((value is T)
                        ? ((T)(value))
                        : default(T));
        }

        /// <summary>
        /// A null or empty Value means nothing is stored. Any failure, such as text that is not
        /// Base64 or bytes that are not BinaryFormatter data, is swallowed and yields null, so
        /// callers cannot tell a failed decode from a missing value.
        /// </summary>
        public object GetObject() {
            if ((string.IsNullOrEmpty(_Value) == true)) {
                return null;
            }
            
            try {
                                // The stream is opened read-only over the decoded bytes.
                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Convert.FromBase64String(this.Value), false)) {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter() { Binder = new ValueBinder() };
                    
                    return serializer.Deserialize(stream);
                }
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Value is cleared before serializing, so a null argument or a serialization failure (for
        /// example a type not marked Serializable) leaves Value null rather than keeping the
        /// previous content.
        /// </summary>
        public void SetObject(object value) {
            _Value = null;
            
            if ((value == null)) {
                return;
            }
            
            try {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                    serializer.Serialize(stream, value);
                    
                    _Value = System.Convert.ToBase64String(stream.ToArray());
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Casts the result directly, so a null result for a non-nullable value type T throws
        /// NullReferenceException instead of giving default(T).
        /// </summary>
        public T GetSerialized<T>() {
            return ((T)(GetSerialized(typeof(T))));
        }

        /// <summary>
        /// Decodes Value from Base64 and reads it as XML of the given type; any failure, including
        /// XML that does not match that type, returns null.
        /// </summary>
        public object GetSerialized(System.Type type) {
            if ((string.IsNullOrEmpty(_Value) == true)) {
                return null;
            }
            
            try {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Convert.FromBase64String(_Value), false)) {    
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);

                    return serializer.Deserialize(stream);
                }
            }
            catch {
                return null;
            }
        }

        public void SetSerialized<T>(T value) {
            SetSerialized(value, typeof(T));
        }

        /// <summary>
        /// Same clear-first order as SetObject, so a null value or one XmlSerializer cannot write
        /// as the given type leaves Value null.
        /// </summary>
        public void SetSerialized(object value, System.Type type) {
            _Value = null;
            
            if ((value == null)) {
                return;
            }
            
            try {
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {  
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);
                    
                    serializer.Serialize(stream, value);
                    
                    _Value = System.Convert.ToBase64String(stream.ToArray());
                }
            }
            catch {
            }
        }

                        [System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
[ObteTo.Gdm.Base.GdmElementAttribute(ObteTo.Gdm.Base.GdmElementFlags.CanRead | ObteTo.Gdm.Base.GdmElementFlags.CanWrite)]
            public string Key {
            get {
                return _Key;
            }
            set {
                _Key = value;
            }
        }

                        /// <summary>
                        /// The stored form; setting it directly bypasses the text, object and
                        /// serialized encoders, and it is marked for both XML and data-contract
                        /// serialization.
                        /// </summary>
                        [System.Xml.Serialization.XmlElement(IsNullable=true)]
[System.Runtime.Serialization.DataMemberAttribute()]
[ObteTo.Gdm.Base.GdmElementAttribute(ObteTo.Gdm.Base.GdmElementFlags.CanRead | ObteTo.Gdm.Base.GdmElementFlags.CanWrite)]
            public string Value {
            get {
                return _Value;
            }
            set {
                _Value = value;
            }
        }

                        [System.Xml.Serialization.XmlIgnore()]
            public object Tag {
            get {
                return _Tag;
            }
            set {
                _Tag = value;
            }
        }

        public StoreDataItem() {
            _Key = this.Key;
        }

                /// <summary>
                /// Which constructor runs depends on the compile-time type of value: a string
                /// argument picks this text form, and other arguments pick the binary form below.
                /// </summary>
                public StoreDataItem(string key, string value) {
            _Key = key;
            
            SetText(value);
        }

        public StoreDataItem(string key, object value) {
            _Key = key;
            
            SetObject(value);
        }

        /// <summary>
        /// Stores value as XML of the given type, not of its runtime type.
        /// </summary>
        public StoreDataItem(string key, object value, System.Type type) {
            _Key = key;
            
            SetSerialized(value, type);
        }

        /// <summary>
        /// Item values come from imported XML or JSON, so GetObject may make only these plain value
        /// types (and arrays of them); any other type throws, and GetObject gives null.
        /// </summary>
        private sealed class ValueBinder : System.Runtime.Serialization.SerializationBinder {
            private static readonly System.Type[] _AllowedTypes = {
                typeof(bool), typeof(char), typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong),
                typeof(float), typeof(double), typeof(decimal), typeof(string), typeof(System.DateTime), typeof(System.TimeSpan), typeof(System.Guid)
            };

            /// <summary>
            /// Compares typeName with each allowed FullName ordinally and ignores assemblyName, so
            /// a listed type is accepted whatever assembly name the stream records.
            /// </summary>
            public override System.Type BindToType(string assemblyName, string typeName) {
                foreach (System.Type type in _AllowedTypes)
                    if (string.Equals(type.FullName, typeName, System.StringComparison.Ordinal)) return type;

                throw new System.Runtime.Serialization.SerializationException("Unexpected type in a store data item: " + typeName);
            }
        }
    }
}}

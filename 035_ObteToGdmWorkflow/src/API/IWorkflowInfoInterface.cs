namespace ObteTo.Gdm.Workflow.API
{
    #region _WorkflowInfo Interface

    /// <summary>
    /// The fixed Guid is this interface's COM identity, so script and COM clients bound to it stop
    /// resolving it if the value changes. EditorBrowsable(Never) hides the underscore interface
    /// from IntelliSense, leaving callers to go through the WorkflowInfo class itself.
    /// </summary>
    [System.Runtime.InteropServices.Guid("3A6FB44B-243E-463E-88E8-F122E1030BF2")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _WorkflowInfo
    {
        /// <summary>
        /// Serializes this object into a xml string.
        /// </summary>
        /// <returns>The xml string containing the members of
        /// this object's instance.</returns>
        string ToXml();

        /// <summary>
        /// Deserializes the xml into this object's members.
        /// </summary>
        /// <param name="xml">The xml string to
        /// deserialize.</param>
        void FromXml(System.String xml);

        /// <summary>
        /// Serializes this object into a json string.
        /// </summary>
        /// <returns>The json string containing the members of
        /// this object's instance.</returns>
        string ToJson();

        /// <summary>
        /// Deserializes the json into this object's members.
        /// </summary>
        /// <param name="json">The json string to
        /// deserialize.</param>
        void FromJson(System.String json);

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        WorkflowInfo Clone();

        /// <summary>
        /// Copies the values of the specified object to this object's instance.
        /// </summary>
        /// <param name="workflow">The object to copy from.</param>
        void CopyFrom(WorkflowInfo workflow);

        /// <summary>
        /// Copies the values of this object's instance to the specified object.
        /// </summary>
        /// <param name="workflow">The object to copy to.</param>
        void CopyTo(WorkflowInfo workflow);

        /// <summary>
        /// Member order sets the COM vtable layout, so adding a member anywhere but the end, or
        /// reordering these lines, shifts every later slot for early-bound COM clients.
        /// </summary>
        System.DateTime ModifiedDate { get; set; }
        System.String ModifiedBy { get; set; }
        System.String ModifiedReason { get; set; }
        /// <summary>
        /// Version is a plain Int32 set by callers; nothing in this contract ties it to
        /// VersionState or Deployed, so a change to one does not imply a change to the others here.
        /// </summary>
        System.Int32 Version { get; set; }
        /// <summary>
        /// VersionStateAsInt exposes the same state as VersionState as a plain integer, for clients
        /// that cannot marshal the DeployState enum; both must be kept in step by the implementing
        /// class.
        /// </summary>
        System.Int32 VersionStateAsInt { get; set; }
        System.String State { get; set; }
        System.Boolean Deployed { get; set; }
        /// <summary>
        /// DisplayName has a getter only, so it is derived from other members and is not written
        /// back by setters or by deserialization through this interface.
        /// </summary>
        System.String DisplayName { get; }
        /// <summary>
        /// Permission is the stored value, while PermissionText has only a getter and is therefore
        /// a derived, read-only rendering of it.
        /// </summary>
        ObteTo.Gdm.Base.Permission Permission { get; set; }
        System.String PermissionText { get; }
        System.String Uri { get; set; }
        ObteTo.Gdm.Base.DeployState VersionState { get; set; }
        System.Int32 Id { get; set; }
        System.String Name { get; set; }
        System.String Category { get; set; }
        System.String Description { get; set; }
        /// <summary>
        /// Inputs and Outputs are settable object references; HasInputs and HasOutputs are
        /// read-only, so callers should test those rather than assume the collections are non-null
        /// or non-empty.
        /// </summary>
        Variables Inputs { get; set; }
        Variables Outputs { get; set; }
        ObteTo.Gdm.Base.StringCollection Transitions { get; set; }
        /// <summary>
        /// Tag is typed as System.Object, so whatever a caller stores here carries no contract from
        /// this interface about serialization or copying.
        /// </summary>
        System.Object Tag { get; set; }
        System.Boolean HasInputs { get; }
        System.Boolean HasOutputs { get; }
        System.Boolean HasTransitions { get; }
        System.String DisplayCategory { get; }
        /// <summary>
        /// HasPermission takes a single Permission value, so a check for several rights needs
        /// either one call per right or a combined value if the Permission type allows flags.
        /// </summary>
        bool HasPermission(ObteTo.Gdm.Base.Permission permission);

        /// <summary>
        /// Returns a string that represents the current Object.
        /// </summary>
        /// <returns>A string that represents the current Object.</returns>
        System.String ToString();
    }

    #endregion

    #region _WorkflowInfos Interface

    /// <summary>
    /// This Guid is the COM identity of the WorkflowInfos collection contract and must stay fixed
    /// for bound COM clients, just like the one on _WorkflowInfo.
    /// </summary>
    [System.Runtime.InteropServices.Guid("FA374738-B378-4B61-B6E1-6FD8066ABDBE")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _WorkflowInfos
    {
        /// <summary>
        /// Sorts the elements in the entire collection.
        /// </summary>
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Name);

        /// <summary>
        /// Serializes this object into a xml string.
        /// </summary>
        /// <returns>The xml string containing the members of
        /// this object's instance.</returns>
        string ToXml();

        /// <summary>
        /// Deserializes the xml into this object's members.
        /// </summary>
        /// <param name="xml">The xml string to
        /// deserialize.</param>
        void FromXml(System.String xml);

        /// <summary>
        /// Serializes this object into a json string.
        /// </summary>
        /// <returns>The json string containing the members of
        /// this object's instance.</returns>
        string ToJson();

        /// <summary>
        /// Deserializes the json into this object's members.
        /// </summary>
        /// <param name="json">The json string to
        /// deserialize.</param>
        void FromJson(System.String json);

        /// <summary>
        /// Converts this object into a native array.
        /// </summary>
        /// <returns>The array that is a copy of this collection.</returns>
        WorkflowInfo[] ToArray();

        /// <summary>
        /// Copies the object from the specified array into this object's instance.
        /// </summary>
        /// <param name="workflows">An array of objects of the type contained in this object to insert into this
        /// collection at the end.</param>
        /// <remarks>
        /// The "ref" modifier in the parameter(s) allows a procedure to
        /// accept and work with the same variable passed to it, and not
        /// just a copy of its value. This lets the procedure change the
        /// underlying value of variables, and is required to allow for
        /// array object types accessible through COM (such as VBScript).
        /// </remarks>
        void FromArray(ref WorkflowInfo[] workflows);

        /// <summary>
        /// Creates a copy of this object collection.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        WorkflowInfos Clone();

        /// <summary>
        /// Returns the object with the specified value.
        /// </summary>
        /// <param name="expression">This is the expression used to locate the object to
        /// find.  This can be a string or number depending on what you
        /// are searching by.</param>
        /// <param name="findBy">Specifies which property of the object to use when
        /// searching.</param>
        /// <param name="excludeId">If specified, then this will exlude the object that matches
        /// this id.</param>
        /// <param name="ignoreCase">If specified, then all comparisons and conversions will be
        /// made without case sensitivity.</param>
        /// <returns>The object if found, otherwise Empty.</returns>
        WorkflowInfo Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, System.Int32 excludeId = System.Int32.MinValue, System.Boolean ignoreCase = true);

        /// <summary>
        /// Returns the ids of the objects contained in this collection.
        /// </summary>
        /// <returns>A collection of object ids.</returns>
        ObteTo.Gdm.Base.Int32Collection GetIds();

        /// <summary>
        /// Returns the uris of the objects contained in this collection.
        /// </summary>
        /// <returns>A collection of object uris.</returns>
        ObteTo.Gdm.Base.StringCollection GetUris();

        /// <summary>
        /// Adds the object to the end of this object's instance.
        /// </summary>
        void Add(WorkflowInfo workflow);

        /// <summary>
        /// Adds the elements of the specified collection to the end of this object's instance.
        /// </summary>
        void AddRange(WorkflowInfos workflows);

        /// <summary>
        /// Inserts an element into this object's instance at the specified index.
        /// </summary>
        void Insert(int index, WorkflowInfo workflow);

        /// <summary>
        /// Inserts the elements of a collection into this object's instance at the specified index.
        /// </summary>
        void InsertRange(int index, WorkflowInfos workflows);

        /// <summary>
        /// Creates a shallow copy of a range of elements in this object's instance.
        /// </summary>
        /// <returns>A shallow copy of a range of elements in the source Array.</returns>
        WorkflowInfos GetRange(int index, int count);

        /// <summary>
        /// Swaps two elements in the collection at the specified indexes.
        /// </summary>
        /// <returns>If successful, then true is returned, otherwise false.</returns>
        bool Swap(int fromIndex, int toIndex);

        /// <summary>
        /// Removes a range of elements from this object's instance.
        /// </summary>
        void RemoveRange(int index, int count);

        /// <summary>
        /// Reverses the order of the elements in the entire collection.
        /// </summary>
        void Reverse();

        /// <summary>
        /// Reverses the order of the elements in the specified range.
        /// </summary>
        void ReverseRange(int index, int count);

        /// <summary>
        /// Returns the index of the specified object.
        /// </summary>
        /// <returns>The index of the first occurrence of value in, if found; otherwise, -1.</returns>
        int IndexOf(WorkflowInfo workflow);

        /// <summary>
        /// Returns the element in the specified collection index.
        /// </summary>
        /// <returns>The element in the specified collection index.</returns>
        WorkflowInfo this[int index] { get; set; }

        /// <summary>
        /// Removes the specified object from this object's instance.
        /// </summary>
        void Remove(WorkflowInfo workflow);

        /// <summary>
        /// Determines whether an element is in this object's instance.
        /// </summary>
        /// <returns>true if value is found in this object's instance; otherwise, false.</returns>
        bool Contains(WorkflowInfo workflow);

        /// <summary>
        /// Removes all objects from this object's instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes the element at the specified index of this object's instance.
        /// </summary>
        void RemoveAt(int index);

        /// <summary>
        /// Returns an enumerator that iterates through the
        /// members of this object's instance.
        /// </summary>
        /// <returns>An IEnumerator that can be
        /// used to iterate through the collection.</returns>
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Capacity is settable, as with a list's backing store, and Count is read-only; setting
        /// Capacity below Count is a case the implementing class has to reject or handle.
        /// </summary>
        System.Int32 Capacity { get; set; }
        System.Int32 Count { get; }

        /// <summary>
        /// Returns a string that represents the current Object.
        /// </summary>
        /// <returns>A string that represents the current Object.</returns>
        System.String ToString();

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        int GetHashCode();

        /// <summary>
        /// Determines if the passed object is the same as this object's instance.
        /// </summary>
        /// <param name="obj">The object to compare with this object's instance.</param>
        /// <returns>true if both objects are the same, otherwise false.</returns>
        bool Equals(object obj);
    }

    #endregion

    #region _Workflows Interface

    /// <summary>
    /// This Guid identifies the Workflows collection contract to COM. It differs from
    /// _WorkflowInfos by holding Workflow items and by adding FindChild.
    /// </summary>
    [System.Runtime.InteropServices.Guid("B74C8FE0-9E4A-40BB-98D0-B67BD08C7C75")]
    [System.CLSCompliant(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface _Workflows
    {
        /// <summary>
        /// Sorts the elements in the entire collection.
        /// </summary>
        void Sort(ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Name);

        /// <summary>
        /// Serializes this object into a xml string.
        /// </summary>
        /// <returns>The xml string containing the members of
        /// this object's instance.</returns>
        string ToXml();

        /// <summary>
        /// Deserializes the xml into this object's members.
        /// </summary>
        /// <param name="xml">The xml string to
        /// deserialize.</param>
        void FromXml(System.String xml);

        /// <summary>
        /// Serializes this object into a json string.
        /// </summary>
        /// <returns>The json string containing the members of
        /// this object's instance.</returns>
        string ToJson();

        /// <summary>
        /// Deserializes the json into this object's members.
        /// </summary>
        /// <param name="json">The json string to
        /// deserialize.</param>
        void FromJson(System.String json);

        /// <summary>
        /// Converts this object into a native array.
        /// </summary>
        /// <returns>The array that is a copy of this collection.</returns>
        Workflow[] ToArray();

        /// <summary>
        /// Copies the object from the specified array into this object's instance.
        /// </summary>
        /// <param name="workflows">An array of objects of the type contained in this object to insert into this
        /// collection at the end.</param>
        /// <remarks>
        /// The "ref" modifier in the parameter(s) allows a procedure to
        /// accept and work with the same variable passed to it, and not
        /// just a copy of its value. This lets the procedure change the
        /// underlying value of variables, and is required to allow for
        /// array object types accessible through COM (such as VBScript).
        /// </remarks>
        void FromArray(ref Workflow[] workflows);

        /// <summary>
        /// Creates a copy of this object collection.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        Workflows Clone();

        /// <summary>
        /// Returns the object with the specified value.
        /// </summary>
        /// <param name="expression">This is the expression used to locate the object to
        /// find.  This can be a string or number depending on what you
        /// are searching by.</param>
        /// <param name="findBy">Specifies which property of the object to use when
        /// searching.</param>
        /// <param name="excludeId">If specified, then this will exlude the object that matches
        /// this id.</param>
        /// <param name="ignoreCase">If specified, then all comparisons and conversions will be
        /// made without case sensitivity.</param>
        /// <returns>The object if found, otherwise Empty.</returns>
        Workflow Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, System.Int32 excludeId = System.Int32.MinValue, System.Boolean ignoreCase = true);

        /// <summary>
        /// Returns the child object with the specified value.
        /// </summary>
        /// <param name="expression">This is the expression used to locate the child
        /// object to find.  This can be a string or number depending on what you
        /// are searching by.</param>
        /// <param name="findBy">Specifies which property of the child object to use when
        /// searching.</param>
        /// <param name="excludeId">If specified, then this will exlude the child object that matches
        /// this id.</param>
        /// <param name="ignoreCase">If specified, then all comparisons and conversions will be
        /// made without case sensitivity.</param>
        /// <returns>The child object if found, otherwise Empty.</returns>
        Workflow FindChild(object expression, ObteTo.Gdm.Base.FindByMethod findBy, System.Int32 excludeId = System.Int32.MinValue, System.Boolean ignoreCase = true);

        /// <summary>
        /// Returns the ids of the objects contained in this collection.
        /// </summary>
        /// <returns>A collection of object ids.</returns>
        ObteTo.Gdm.Base.Int32Collection GetIds();

        /// <summary>
        /// Returns the uris of the objects contained in this collection.
        /// </summary>
        /// <returns>A collection of object uris.</returns>
        ObteTo.Gdm.Base.StringCollection GetUris();

        /// <summary>
        /// Adds the object to the end of this object's instance.
        /// </summary>
        void Add(Workflow workflow);

        /// <summary>
        /// Adds the elements of the specified collection to the end of this object's instance.
        /// </summary>
        void AddRange(Workflows workflows);

        /// <summary>
        /// Inserts an element into this object's instance at the specified index.
        /// </summary>
        void Insert(int index, Workflow workflow);

        /// <summary>
        /// Inserts the elements of a collection into this object's instance at the specified index.
        /// </summary>
        void InsertRange(int index, Workflows workflows);

        /// <summary>
        /// Creates a shallow copy of a range of elements in this object's instance.
        /// </summary>
        /// <returns>A shallow copy of a range of elements in the source Array.</returns>
        Workflows GetRange(int index, int count);

        /// <summary>
        /// Swaps two elements in the collection at the specified indexes.
        /// </summary>
        /// <returns>If successful, then true is returned, otherwise false.</returns>
        bool Swap(int fromIndex, int toIndex);

        /// <summary>
        /// Removes a range of elements from this object's instance.
        /// </summary>
        void RemoveRange(int index, int count);

        /// <summary>
        /// Reverses the order of the elements in the entire collection.
        /// </summary>
        void Reverse();

        /// <summary>
        /// Reverses the order of the elements in the specified range.
        /// </summary>
        void ReverseRange(int index, int count);

        /// <summary>
        /// Returns the index of the specified object.
        /// </summary>
        /// <returns>The index of the first occurrence of value in, if found; otherwise, -1.</returns>
        int IndexOf(Workflow workflow);

        /// <summary>
        /// Returns the element in the specified collection index.
        /// </summary>
        /// <returns>The element in the specified collection index.</returns>
        Workflow this[int index] { get; set; }

        /// <summary>
        /// Removes the specified object from this object's instance.
        /// </summary>
        void Remove(Workflow workflow);

        /// <summary>
        /// Determines whether an element is in this object's instance.
        /// </summary>
        /// <returns>true if value is found in this object's instance; otherwise, false.</returns>
        bool Contains(Workflow workflow);

        /// <summary>
        /// Removes all objects from this object's instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes the element at the specified index of this object's instance.
        /// </summary>
        void RemoveAt(int index);

        /// <summary>
        /// Returns an enumerator that iterates through the
        /// members of this object's instance.
        /// </summary>
        /// <returns>An IEnumerator that can be
        /// used to iterate through the collection.</returns>
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Capacity and Count keep the same vtable positions as in _WorkflowInfos, so the two
        /// collection contracts must be changed together if either one is extended.
        /// </summary>
        System.Int32 Capacity { get; set; }
        System.Int32 Count { get; }

        /// <summary>
        /// Returns a string that represents the current Object.
        /// </summary>
        /// <returns>A string that represents the current Object.</returns>
        System.String ToString();

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        int GetHashCode();

        /// <summary>
        /// Determines if the passed object is the same as this object's instance.
        /// </summary>
        /// <param name="obj">The object to compare with this object's instance.</param>
        /// <returns>true if both objects are the same, otherwise false.</returns>
        bool Equals(object obj);
    }

    #endregion
}

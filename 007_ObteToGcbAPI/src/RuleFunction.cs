/*
 * Describes a function with an id, name, return type and body text, and renders it as a block of
 * source-like text. Serialization and cloning follow the same pattern as the other entities: the
 * From methods and Clone all end in CopyFrom. CopyFrom copies Id, Name, Body and ReturnType but
 * not Tag. GetContent builds the text form that RuleFunctions.GetContent joins for a whole
 * collection.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [DataContract]
    [Guid("F3287EFA-6904-4893-A730-AE77D9AA9A73")]
    [ComDefaultInterface(typeof(_RuleFunction))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.intelligence")]
    public class RuleFunction : IEntity<RuleFunction>, IId, _RuleFunction
    {
        private int _Id;
        private string _Name;
        private string _Body;
        private string _ReturnType;
        private object _Tag;

        #region Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<RuleFunction>(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<RuleFunction>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<RuleFunction>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<RuleFunction>(json));
        }

        public RuleFunction Clone()
        {
            var function = new RuleFunction();
            CopyTo(function);

            return function;
        }

        public virtual void CopyFrom(RuleFunction function)
        {
            _Id = function.Id;
            _Name = function.Name;
            _Body = function.Body;
            _ReturnType = function.ReturnType;
        }

        public virtual void CopyTo(RuleFunction function)
        {
            function.CopyFrom(this);
        }
        #endregion

        #region Properties

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public string ReturnType
        {
            get { return _ReturnType; }
            set { _ReturnType = value; }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Writes a header of ReturnType and Name joined by one space, then the body between braces
        /// with each body line indented three spaces. For ReturnType "int", Name "Sum" and Body
        /// "return 1;" the lines are "int Sum", "{", "   return 1;" and "}". A null or empty body
        /// yields only the header and the braces, and a null ReturnType or Name concatenates as
        /// empty.
        /// </summary>
        public string GetContent()
        {
            StringBuilder content = new StringBuilder(2048);

            content.AppendLine(ReturnType + " " + Name);
            content.AppendLine("{");
            string body = Body;

            if (!string.IsNullOrEmpty(body))
            {
                // Each CR and each LF separates lines, so the line breaks left by NormalizeNewLine
                // decide how many lines are written; any empty piece is still written as an
                // indented blank line.
                body = body.NormalizeNewLine();
                foreach (var line in body.Split('\r', '\n'))
                    content.AppendLine("   " + line);
            }
            content.AppendLine("}");

            return content.ToString();
        }
        #endregion

        #region Constructors

        public RuleFunction() { }

        public RuleFunction(string name)
        {
            _Name = name;
        }
        #endregion

        #region Object Members

        /// <summary>
        /// Returns the name, which is null when unset.
        /// </summary>
        public override string ToString()
        {
            return _Name;
        }
        #endregion
    }
}

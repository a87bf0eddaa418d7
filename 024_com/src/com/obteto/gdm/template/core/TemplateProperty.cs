/*
 * TemplateProperty describes one property of a template. It covers name, id, type ids, size,
 * default value, position, chart, list display, version purging and versioning settings, table
 * name and filter inclusion. It also covers parent and child properties and structured collection
 * options. The class declares no fields, so every setter discards its value, including
 * setDefaultValueBySize and the Local-suffixed setters. Int getters return 1, bool getters true
 * and reference getters null, and the static lookups by name or id return null for any input.
 */
using System;
using com.lorvidex.util;
using com.lorvidex.data;
using java.util;
using com.obteto.types.type;
using java.lang;
using java.text;

namespace com.obteto.gdm.template.core {
     /**
 * TemplateProperty.java TemplateProperty of template object
 */
    public class TemplateProperty : java.io.Serializable
    {
        /// <summary>
        /// The copy constructor reads nothing from param1, so a null source does not throw.
        /// </summary>
        public TemplateProperty(TemplateProperty param1)
        {
        }

        public TemplateProperty()
        {
        }

        /// <summary>
        /// This differs in case from object.GetHashCode and does not override it, so dictionaries
        /// and hash sets keyed on TemplateProperty use object's reference hash, not this value of
        /// 1.
        /// </summary>
        public int hashCode()
        {
          return 1;
        }

        public java.lang.String getName()
        {
          return null;
        }

        public int getId()
        {
          return 1;
        }

        public void setName(java.lang.String param1)
        {
        }

        /// <summary>
        /// Returns null for any source, so chaining a call on the result throws
        /// NullReferenceException.
        /// </summary>
        public com.obteto.gdm.template.core.TemplateProperty copy(com.obteto.gdm.template.core.TemplateProperty param1)
        {
          return null;
        }

        public com.obteto.types.type.DataType getType()
        {
          return null;
        }

        public java.lang.String getDefaultValue()
        {
          return null;
        }

        public int getSize()
        {
          return 1;
        }

        public void setSize(int param1)
        {
        }

        public void setId(int param1)
        {
        }

        public java.lang.String getDescription()
        {
          return null;
        }

        public void setDescription(java.lang.String param1)
        {
        }

        /// <summary>
        /// getBaseTypeId, getParentId and getDataTypeId all return 1, so their values cannot tell
        /// one property or data type from another.
        /// </summary>
        public int getBaseTypeId()
        {
          return 1;
        }

        public int getParentId()
        {
          return 1;
        }

        public void setBaseTypeId(int param1)
        {
        }

        public void setDefaultValue(java.lang.String param1)
        {
        }

        public void setParentId(int param1)
        {
        }

        public java.util.Collection childProperties()
        {
          return null;
        }

        public int getDataTypeId()
        {
          return 1;
        }

        public void setDataTypeId(int param1)
        {
        }

        public int getChart()
        {
          return 1;
        }

        public void setChart(int param1)
        {
        }

        public int getPosition()
        {
          return 1;
        }

        public void setPosition(int param1)
        {
        }

        public bool isShowInList()
        {
          return true;
        }

        public void setShowInList(bool param1)
        {
        }

        public int getVersionPurgingValue()
        {
          return 1;
        }

        public void setVersionPurgingValue(int param1)
        {
        }

        public int getVersionPurgingTypeId()
        {
          return 1;
        }

        public void setVersionPurgingTypeId(int param1)
        {
        }

        public int getVersionTypeId()
        {
          return 1;
        }

        public void setVersionTypeId(int param1)
        {
        }

        public java.lang.String getTableName()
        {
          return null;
        }

        public void setTableName(java.lang.String param1)
        {
        }

        /// <summary>
        /// Returns null even though getParentId returns 1, so check for null before walking to the
        /// parent.
        /// </summary>
        public com.obteto.gdm.template.core.TemplateProperty getParentProperty()
        {
          return null;
        }

        /// <summary>
        /// getChildProperties returns a null array and childProperties a null collection, whatever
        /// setChildProperties received.
        /// </summary>
        public com.obteto.gdm.template.core.TemplateProperty[] getChildProperties()
        {
          return null;
        }

        public void setChildProperties(com.obteto.gdm.template.core.TemplateProperty[] param1)
        {
        }

        /// <summary>
        /// The three static lookups return null for any array or collection and any name or id, so
        /// found and not found give the same result.
        /// </summary>
        public static com.obteto.gdm.template.core.TemplateProperty getTemplatePropertyByName(com.obteto.gdm.template.core.TemplateProperty[] param1, java.lang.String param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty getTemplatePropertyById(java.util.Collection param1, int param2)
        {
          return null;
        }

        public static com.obteto.gdm.template.core.TemplateProperty getTemplatePropertyById(com.obteto.gdm.template.core.TemplateProperty[] param1, int param2)
        {
          return null;
        }

        /// <summary>
        /// isDropProperty, isShowInList and getIncludeInFilter return true whatever their setters
        /// received.
        /// </summary>
        public bool isDropProperty()
        {
          return true;
        }

        public void setDropProperty(bool param1)
        {
        }

        public java.lang.String getVersionName()
        {
          return null;
        }

        public void setVersionName(java.lang.String param1)
        {
        }

        public java.lang.String getModifiedReason()
        {
          return null;
        }

        public void setModifiedReason(java.lang.String param1)
        {
        }

        public bool getIncludeInFilter()
        {
          return true;
        }

        public void setIncludeInFilter(bool param1)
        {
        }

        public void setDefaultValueBySize()
        {
        }

        /// <summary>
        /// Returns null for any property, and setDefaultValueBySize has an empty body, so neither
        /// derives a default from getSize, which returns 1.
        /// </summary>
        public java.lang.String getDefaultValueBySize(com.obteto.gdm.template.core.TemplateProperty param1)
        {
          return null;
        }

        /// <summary>
        /// isCollection, isStructuredCollection and isOptionCollection all return true for every
        /// property, so an if-else chain over them takes its first branch.
        /// </summary>
        public bool isCollection()
        {
          return true;
        }

        public bool isStructuredCollection()
        {
          return true;
        }

        public bool isOptionCollection()
        {
          return true;
        }

        /// <summary>
        /// Each structure getter returns 1, covering options, maximum partition size, partition
        /// type, update strategy and column type, and the Local setters for them store nothing.
        /// </summary>
        public int getStructureOptions()
        {
          return 1;
        }

        public void setStructureOptions(int param1)
        {
        }

        public int getMaxPartitionSize()
        {
          return 1;
        }

        public void setMaxPartitionSize(int param1)
        {
        }

        public int getStructurePartitionType()
        {
          return 1;
        }

        public void setStructurePartitionTypeLocal(int param1)
        {
        }

        public int getStructureUpdateStrategy()
        {
          return 1;
        }

        public void setStructureUpdateStrategyLocal(int param1)
        {
        }

        public int getStructureColumnType()
        {
          return 1;
        }

        public void setStructureColumnTypeLocal(int param1)
        {
        }

        /// <summary>
        /// Returns null for any pair of strings, since neither is read.
        /// </summary>
        public static java.lang.String getTemplateFormula(java.lang.String param1, java.lang.String param2)
        {
          return null;
        }

        /// <summary>
        /// Returns null, so a caller must test for null before reading the structure definition.
        /// </summary>
        public com.lorvidex.data.StructuredSeriesDefinition getStructureDefinition()
        {
          return null;
        }

        /// <summary>
        /// Returns null for any array, so assigning the result over the input loses the reference
        /// to the input.
        /// </summary>
        public com.obteto.gdm.template.core.TemplateProperty[] sortProperties(com.obteto.gdm.template.core.TemplateProperty[] param1)
        {
          return null;
        }
    }
}

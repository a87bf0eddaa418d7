/*
 * ModelActionsHelper offers operations on models. They take and return models, model infos,
 * property values and tables, templates, search criteria, URIs, curve and matrix dates and
 * versions, links and data access paths. The class declares no fields and its constructor is
 * empty, so nothing is shared between calls and no call order matters. Every void method has an
 * empty body. Int results are 1, bool results are true, and array results, CurveDate, CurveVersion
 * and ViewPropertyTable results are null. Any other result is the default of its type. No argument
 * is read, including each java.sql.Connection, so connections are neither used nor closed here.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.obteto.gdm.model
{
    public class ModelActionsHelper
    {
        public ModelActionsHelper()
        {
        }

        /// <summary>
        /// Returns 1 for any connection and string. The connection is left open and stays owned by
        /// the caller.
        /// </summary>
        public int getId(java.sql.Connection p1, java.lang.String p2)
        {
            return 1;
        }

        /// <summary>
        /// Records no notification for the model and action. addNotifications and
        /// addNotificationsForModelProperties are empty too.
        /// </summary>
        public void addNotification(ModelInfo p1, com.lorvidex.gdm.Action p2)
        {
        }

        /// <summary>
        /// Returns null. getModelCategories returns the default List value.
        /// </summary>
        public java.lang.String[] getAllModelCategories()
        {
            return default(java.lang.String[]);
        }

        /// <summary>
        /// Both getModel overloads return the default Model value, so callers resolving a URI or a
        /// pair of strings get no model back.
        /// </summary>
        public Model getModel(com.lorvidex.gdm.URI p1)
        {
            return default(Model);
        }

        public Model getModel(java.lang.String p1, java.lang.String p2)
        {
            return default(Model);
        }

        /// <summary>
        /// Returns 1 for every criteria object, so two different searches report the same template
        /// id. getTemplate returns the default Template value.
        /// </summary>
        public int getTemplateId(com.obteto.gdm.template.core.PropertySearchCriteria p1)
        {
            return 1;
        }

        public com.obteto.gdm.template.core.Template getTemplate(com.obteto.gdm.template.core.PropertySearchCriteria p1)
        {
            return default(com.obteto.gdm.template.core.Template);
        }

        /// <summary>
        /// Returns the default string for any identity string.
        /// </summary>
        public java.lang.String getModelURIForIdentity(java.lang.String p1)
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// All four getDataAccessPaths overloads return null regardless of the boolean. An empty
        /// input array also gives null rather than an empty array.
        /// </summary>
        public com.obteto.data.accessor.DataAccessPath[] getDataAccessPaths(Model[] p1, bool p2)
        {
            return default(com.obteto.data.accessor.DataAccessPath[]);
        }

        public com.obteto.data.accessor.DataAccessPath[] getDataAccessPaths(Profile p1, Version[] p2, bool p3)
        {
            return default(com.obteto.data.accessor.DataAccessPath[]);
        }

        public com.obteto.data.accessor.DataAccessPath[] getDataAccessPaths(Profile[] p1, bool p2)
        {
            return default(com.obteto.data.accessor.DataAccessPath[]);
        }

        public com.obteto.data.accessor.DataAccessPath[] getDataAccessPaths(java.lang.Integer[] p1, Version[] p2, bool p3)
        {
            return default(com.obteto.data.accessor.DataAccessPath[]);
        }

        /// <summary>
        /// Returns null, not an empty array, even for a model with no properties.
        /// getExistingModelPropertyValues behaves the same.
        /// </summary>
        public ModelPropertyValue[] getModelPropertyValues(Model p1)
        {
            return default(ModelPropertyValue[]);
        }

        /// <summary>
        /// getModelForURILocal, getModelDetails, getCurveModel and getModelLocal all return the
        /// default Model value for any argument.
        /// </summary>
        public Model getModelForURILocal(java.lang.String p1)
        {
            return default(Model);
        }

        /// <summary>
        /// Returns null for any resource and source.
        /// </summary>
        public Model[] getModelsForResourceAndSource(java.lang.String p1, java.lang.String p2)
        {
            return default(Model[]);
        }

        /// <summary>
        /// Loads nothing into the model. preloadModelTemplates, preloadModels and
        /// preloadModelsForTemplateProperties also leave their arrays untouched.
        /// </summary>
        public void loadModelPropertyValues(Model p1)
        {
        }

        public void preloadModelTemplates(ModelInfo[] p1)
        {
        }

        /// <summary>
        /// The five getTemplateProperties overloads differ only in the kind of URI they accept, and
        /// each returns null.
        /// </summary>
        public com.obteto.gdm.template.core.TemplateProperty[] getTemplateProperties(ModelInfo[] p1, CurveURI[] p2)
        {
            return default(com.obteto.gdm.template.core.TemplateProperty[]);
        }

        public com.obteto.gdm.template.core.TemplateProperty[] getTemplateProperties(java.lang.String[] p1, Model[] p2)
        {
            return default(com.obteto.gdm.template.core.TemplateProperty[]);
        }

        public com.obteto.gdm.template.core.TemplateProperty[] getTemplateProperties(ModelInfo[] p1, MatrixURI[] p2)
        {
            return default(com.obteto.gdm.template.core.TemplateProperty[]);
        }

        public com.obteto.gdm.template.core.TemplateProperty[] getTemplateProperties(ModelInfo[] p1, com.lorvidex.gdm.URI[] p2)
        {
            return default(com.obteto.gdm.template.core.TemplateProperty[]);
        }

        public com.obteto.gdm.template.core.TemplateProperty[] getTemplateProperties(ModelInfo[] p1, OptionURI[] p2)
        {
            return default(com.obteto.gdm.template.core.TemplateProperty[]);
        }

        /// <summary>
        /// Returns the default collection value for any profile and pair of ints, and changes no
        /// versions.
        /// </summary>
        public java.util.Collection updateVersionsForArchive(Profile p1, int p2, int p3)
        {
            return default(java.util.Collection);
        }

        /// <summary>
        /// Returns null whatever the criteria and the two ints.
        /// </summary>
        public ModelProperty[] searchModelProperties(com.obteto.gdm.template.core.PropertySearchCriteria p1, int p2, int p3)
        {
            return default(ModelProperty[]);
        }

        /// <summary>
        /// Returns the default Set value for any array of strings.
        /// </summary>
        public java.util.Set getDistinctTemplates(java.lang.String[] p1)
        {
            return default(java.util.Set);
        }

        /// <summary>
        /// Returns the default Object value whatever type the property value has.
        /// </summary>
        public java.lang.Object getColumnValueByType(ModelPropertyValue p1)
        {
            return default(java.lang.Object);
        }

        /// <summary>
        /// Returns the default ModelPropertyValue value for any model and name.
        /// </summary>
        public ModelPropertyValue getModelPropertyValue(ModelInfo p1, java.lang.String p2)
        {
            return default(ModelPropertyValue);
        }

        /// <summary>
        /// searchModelURIs, searchVersionURIs, searchModelURIsByEvents and
        /// searchModelURIsByProperty return null. Their counterparts searchModelsCount,
        /// searchModelsCountByEvents, searchModelPropertiesCount and searchCollectionPropertyCount
        /// return 1. A caller that sizes a page from the count then reads the list gets 1 and null.
        /// </summary>
        public java.lang.String[] searchModelURIs(ModelSearchCriteria p1, int p2, int p3)
        {
            return default(java.lang.String[]);
        }

        /// <summary>
        /// Writes nothing from the table.
        /// </summary>
        public void updateAllModelProperties(com.obteto.types.type.PropertyTable p1)
        {
        }

        /// <summary>
        /// Both overloads return the default ModelPropertyTable value. The three-argument form does
        /// not touch the connection.
        /// </summary>
        public ModelPropertyTable getModelPropertyTable(Model p1, java.lang.String p2, java.sql.Connection p3)
        {
            return default(ModelPropertyTable);
        }

        public ModelPropertyTable getModelPropertyTable(Model p1, java.lang.String p2)
        {
            return default(ModelPropertyTable);
        }

        /// <summary>
        /// Returns null whatever URIs, name and column list are given. getCollectionPropertiesTable
        /// and getCollectionPropertyTableForIds return null as well.
        /// </summary>
        public ViewPropertyTable getCollectionPropertyTableForURIs(java.lang.String[] p1, java.lang.String p2, java.lang.String[] p3)
        {
            return default(ViewPropertyTable);
        }

        public ViewPropertyTable getCollectionPropertiesTable(int p1, java.lang.Integer[] p2, java.lang.String p3, java.lang.String[] p4)
        {
            return default(ViewPropertyTable);
        }

        /// <summary>
        /// Returns the default ModelPropertyTable value for any criteria and pair of ints.
        /// </summary>
        public ModelPropertyTable searchCollectionProperties(com.obteto.gdm.template.core.PropertySearchCriteria p1, int p2, int p3)
        {
            return default(ModelPropertyTable);
        }

        public Model getModelDetails(java.lang.String p1)
        {
            return default(Model);
        }

        /// <summary>
        /// Both overloads return the default table value rather than an updated table, so the
        /// caller's own reference is the only copy.
        /// </summary>
        public ModelPropertyTable updateModelPropertyTable(Model p1, ModelPropertyTable p2, java.sql.Connection p3)
        {
            return default(ModelPropertyTable);
        }

        public ModelPropertyTable updateModelPropertyTable(Model p1, ModelPropertyTable p2)
        {
            return default(ModelPropertyTable);
        }

        /// <summary>
        /// Returns null, even when both arrays are empty or their lengths differ.
        /// </summary>
        public ModelPropertyTable[] updateModelPropertyTables(Model[] p1, ModelPropertyTable[] p2)
        {
            return default(ModelPropertyTable[]);
        }

        /// <summary>
        /// updateCurveDate and updateCurveVersion return null. A caller that replaces its CurveDate
        /// or CurveVersion with the result ends up holding null.
        /// </summary>
        public CurveDate updateCurveDate(Curve p1, CurveDate p2)
        {
            return default(CurveDate);
        }

        public CurveVersion updateCurveVersion(CurveDate p1, CurveVersion p2)
        {
            return default(CurveVersion);
        }

        /// <summary>
        /// updateMatrixDate and updateMatrixVersion return the default value of their types.
        /// </summary>
        public MatrixDate updateMatrixDate(Matrix p1, MatrixDate p2)
        {
            return default(MatrixDate);
        }

        public MatrixVersion updateMatrixVersion(MatrixDate p1, MatrixVersion p2)
        {
            return default(MatrixVersion);
        }

        /// <summary>
        /// Returns null rather than the links it was given.
        /// </summary>
        public ModelLink[] updateModelLinks(ModelLink[] p1)
        {
            return default(ModelLink[]);
        }

        /// <summary>
        /// Neither overload deletes anything, whatever the ids or model.
        /// </summary>
        public void deleteModelPropertyValues(int p1, int p2)
        {
        }

        public void deleteModelPropertyValues(Model p1)
        {
        }

        /// <summary>
        /// Sends nothing for any array, empty or not.
        /// </summary>
        public void addNotifications(ModelInfo[] p1, com.lorvidex.gdm.Action p2)
        {
        }

        /// <summary>
        /// Returns the default Model value for any id, including zero or negative ids.
        /// </summary>
        public Model getModelLocal(int p1)
        {
            return default(Model);
        }

        /// <summary>
        /// Does not run the query string with the parameter list. The result is the default
        /// collection value whatever the two ints and the flag.
        /// </summary>
        public java.util.Collection executeModelSearchQuery(java.lang.String p1, java.util.ArrayList p2, int p3, int p4, bool p5)
        {
            return default(java.util.Collection);
        }

        /// <summary>
        /// Both overloads return the default Model value rather than the model passed in. The
        /// boolean has no effect.
        /// </summary>
        public Model updateModelLocal(Model p1)
        {
            return default(Model);
        }

        public Model updateModelLocal(Model p1, bool p2)
        {
            return default(Model);
        }

        public void preloadModels(Model[] p1)
        {
        }

        /// <summary>
        /// The three save methods and saveModelPropertyDefaultValues write nothing.
        /// </summary>
        public void saveOrUpdateAllModelPropertyValues(Model p1)
        {
        }

        public void saveOrUpdateAllModelPropertyValues(Model[] p1)
        {
        }

        public void saveOrUpdateModelPropertyValues(Model p1)
        {
        }

        /// <summary>
        /// Returns null for any model info.
        /// </summary>
        public ModelPropertyValue[] loadModelPropertyValuesForInfo(ModelInfo p1)
        {
            return default(ModelPropertyValue[]);
        }

        /// <summary>
        /// Returns the default PropertyTable value for any URI list.
        /// </summary>
        public com.obteto.types.type.PropertyTable loadModelPropertyTable(java.lang.String[] p1)
        {
            return default(com.obteto.types.type.PropertyTable);
        }

        public ViewPropertyTable getCollectionPropertyTableForIds(java.lang.Integer[] p1, java.lang.String p2, java.lang.String[] p3)
        {
            return default(ViewPropertyTable);
        }

        /// <summary>
        /// Returns true for any int, so every type id is reported as a base structure.
        /// </summary>
        public bool isBaseTypeStructure(int p1)
        {
            return true;
        }

        /// <summary>
        /// Static. Returns true for any two strings and int, so callers always see permission to
        /// delete.
        /// </summary>
        public static bool canDeleteSource(java.lang.String p1, java.lang.String p2, int p3)
        {
            return true;
        }

        /// <summary>
        /// Returns null rather than a completed copy of the URIs, whatever the validation criteria.
        /// </summary>
        public java.lang.String[] completeURIS(java.lang.String[] p1, ValidationCriteria p2)
        {
            return default(java.lang.String[]);
        }

        /// <summary>
        /// Copies nothing between the two object arrays for any int.
        /// </summary>
        public void copyNormeZa(int p1, java.lang.Object[] p2, java.lang.Object[] p3)
        {
        }

        public int searchModelsCount(ModelSearchCriteria p1)
        {
            return 1;
        }

        public java.lang.String[] searchVersionURIs(ModelSearchCriteria p1, int p2, int p3)
        {
            return default(java.lang.String[]);
        }

        public int searchModelsCountByEvents(com.obteto.@event.EventSearchCriteria p1)
        {
            return 1;
        }

        public java.lang.String[] searchModelURIsByEvents(com.obteto.@event.EventSearchCriteria p1, int p2, int p3)
        {
            return default(java.lang.String[]);
        }

        public int searchModelPropertiesCount(com.obteto.gdm.template.core.PropertySearchCriteria p1)
        {
            return 1;
        }

        public java.lang.String[] searchModelURIsByProperty(com.obteto.gdm.template.core.PropertySearchCriteria p1, int p2, int p3)
        {
            return default(java.lang.String[]);
        }

        /// <summary>
        /// Returns null, not an empty int array.
        /// </summary>
        public int[] getAllSupportedActionLanguages()
        {
            return default(int[]);
        }

        /// <summary>
        /// Both overloads return the default Model value. No model is built from a template object
        /// or from a template name.
        /// </summary>
        public Model createModelFromTemplate(com.obteto.gdm.template.core.Template p1, java.lang.String p2)
        {
            return default(Model);
        }

        public Model createModelFromTemplate(java.lang.String p1, java.lang.String p2)
        {
            return default(Model);
        }

        /// <summary>
        /// Loads nothing into any of the model infos for the given string.
        /// </summary>
        public void loadModelPropertyValueForInfos(ModelInfo[] p1, java.lang.String p2)
        {
        }

        public ModelPropertyValue[] getExistingModelPropertyValues(Model p1)
        {
            return default(ModelPropertyValue[]);
        }

        public void saveModelPropertyDefaultValues(Model p1)
        {
        }

        public Model getCurveModel(java.lang.String p1)
        {
            return default(Model);
        }

        public void preloadModelsForTemplateProperties(Model[] p1)
        {
        }

        /// <summary>
        /// Returns the default Model value rather than the model it was given.
        /// </summary>
        public Model preloadModelTemplate(Model p1)
        {
            return default(Model);
        }

        /// <summary>
        /// Returns null for any input, including an empty array.
        /// </summary>
        public java.lang.String[] buildFullUris(java.lang.String[] p1)
        {
            return default(java.lang.String[]);
        }

        public java.util.List getModelCategories()
        {
            return default(java.util.List);
        }

        public void addNotificationsForModelProperties(Model p1)
        {
        }

        public int searchCollectionPropertyCount(com.obteto.gdm.template.core.PropertySearchCriteria p1)
        {
            return 1;
        }

        /// <summary>
        /// Returns the default ModelPropertyTable value for any URI list.
        /// </summary>
        public ModelPropertyTable loadAllModelProperties(java.lang.String[] p1)
        {
            return default(ModelPropertyTable);
        }
    }
}

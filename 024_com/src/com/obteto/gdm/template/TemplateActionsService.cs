/*
 * Implements template and template-view operations addressed by integer id or URI string: lookups,
 * searches with a start index and count, property value queries, updates and deletes. Each lookup,
 * search and update returns null and each delete does nothing, so callers get null rather than an
 * empty array when nothing matches.
 */
namespace com.obteto.gdm.template {
    using System;
    using com.obteto.gdm.model;
    using com.obteto.gdm.template.core;
    using String = java.lang.String;

    public class TemplateActionsService : TemplateActions {
        public TemplateActionsService() { }

        public TemplateView getTemplateViewForURI(String uri) { return null; }

        public String[] getTemplatePropertyValues(int templateId, String uri) { return null; }

        public NodeItem[] getTemplatePropertiesValues(int templateId, String[] uris) { return null; }

        public Template getTemplate(int id) { return null; }

        public TemplateView getTemplateView(int id) { return null; }

        public void deleteTemplate(int id) { }

        public Template[] getAllTemplates() { return null; }

        public Template getTemplateForURI(String uri) { return null; }

        /// <summary>
        /// Returns null rather than the template passed in, so callers cannot read back an updated
        /// copy from the result.
        /// </summary>
        public Template updateTemplate(Template tpl) { return null; }

        public TemplateInfo[] searchTemplates(TemplateSearchCriteria cr, int start, int count) { return null; }

        public String[] searchTemplateURIs(TemplateSearchCriteria cr, int start, int count) { return null; }

        public TemplateView[] getAllTemplateViews() { return null; }

        public NodeItem[] getTemplatePropertiesValuesForUri(String uri, String[] names) { return null; }

        public TemplateView updateTemplateView(TemplateView tpl) { return null; }

        public void deleteTemplateView(int id) { }
    }
}

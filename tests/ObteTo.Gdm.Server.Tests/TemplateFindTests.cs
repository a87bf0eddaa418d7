using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Server.Tests
{
    // A template list finds a template by id while skipping the one being edited (IdExclude), as
    // its other finds skip excludeId.
    public class TemplateFindTests
    {
        [Fact]
        public void FindByIdSkipsTheExcludedTemplate()
        {
            var templates = new TemplateInfos(new[] { new TemplateInfo("CURVES", "Curves", 1) { Id = 7 } });
            Assert.Equal("CURVES", templates.Find(7, FindByMethod.IdExclude, 8).Code);
            Assert.Null(templates.Find(7, FindByMethod.IdExclude, 7));
        }

        [Fact]
        public void ResetIdsClearsTheViewIds()
        {
            var template = new Template("CURVES", "Curves", 1) { Id = 7 };
            template.Views.Add(new TemplateView { Id = 12 });
            template.ResetIds();
            Assert.Equal(0, template.Views[0].Id);
        }
    }
}

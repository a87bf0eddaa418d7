using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Entities read JSON from the server, where an object may come wrapped in its Java class name.
    public class JsonTests
    {
        const string Wrapped = "{\"com.obteto.types.SortColumn\":{\"Name\":\"Code\",\"Descending\":true}}";

        [Fact]
        public void JavaClassNameIsReadFromTheWrapper()
        {
            Assert.Equal("SortColumn", BaseGlobals.ParseJsonClassName(Wrapped));
            Assert.Null(BaseGlobals.ParseJsonClassName("{\"Name\":\"Code\"}"));
        }

        [Fact]
        public void WrappedEntityIsReadFromInsideTheWrapper()
        {
            var column = new SortColumn();
            column.FromJson(Wrapped);
            Assert.Equal("Code", column.Name);
            Assert.True(column.Descending);
        }
    }
}

/*
 * Checks that copying a forward curve through its base type fills its derived fields. It also
 * checks that loading a script or script info from XML or JSON takes the new name but keeps the
 * Read permission already set on it.
 */
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class CopyTests
    {
        [Fact]
        public void ForwardCurve_CopyToThroughTheBaseType_FillsTheTarget()
        {
            CurveData source = new ForwardCurve { Name = "PORO", ExpiryCalendar = "ICE" };
            var target = new ForwardCurve();
            source.CopyTo(target);
            Assert.Equal("PORO", target.Name);
            // CopyTo called through a CurveData reference still copies ExpiryCalendar, which is a
            // ForwardCurve field.
            Assert.Equal("ICE", target.ExpiryCalendar);
        }

        [Fact]
        public void ScriptAndScriptInfo_FromXmlOrJson_KeepARestrictedPermission()
        {
            var info = new ScriptInfo { Name = "a", Permission = Permission.Read };
            var script = new Script { Name = "b", Permission = Permission.Read };
            info.FromXml(new ScriptInfo { Name = "c" }.ToXml());
            script.FromJson(new Script { Name = "d" }.ToJson());
            Assert.Equal("c", info.Name);
            Assert.Equal(Permission.Read, info.Permission);
            Assert.Equal("d", script.Name);
            Assert.Equal(Permission.Read, script.Permission);
        }
    }
}

using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Security.Tests
{
    // A new password is rated before it is accepted: too short is not rated, a name in it keeps
    // it from Strong, and a policy outside Weak..Strong or without a minimum length is normalised.
    public class PasswordStrengthTests
    {
        [Fact]
        public void PasswordsAreRatedByLengthMixAndNames()
        {
            Assert.Equal(PasswordStrength.None, PasswordInfo.GetStrength("Ab1!", "jsmith"));
            Assert.Equal(PasswordStrength.Strong, PasswordInfo.GetStrength("Quartz9!x", "jsmith", "John", "Smith"));
            Assert.Equal(PasswordStrength.Medium, PasswordInfo.GetStrength("Jsmith9!x", "jsmith", "John", "Smith"));
            Assert.Equal(PasswordStrength.Medium, PasswordInfo.GetStrength("abc12"));
            Assert.Equal(PasswordStrength.Weak, PasswordInfo.GetStrength("abcde"));
            Assert.Equal(PasswordStrength.Weak, PasswordInfo.GetStrength("smith", "jsmith", "John", "Smith"));
        }

        [Fact]
        public void PolicyWithoutMinimumOrOutOfRangeStrengthIsNormalised()
        {
            var info = new PasswordInfo();
            info.SetPasswordPolicy(0, PasswordStrength.Strong);
            Assert.Equal(PasswordInfo.DefaultMinLength, info.MinLength);
            Assert.Equal(PasswordStrength.Strong, info.Strength);
            Assert.True(info.HasPasswordPolicy);
            info.SetPasswordPolicy(9, PasswordStrength.Medium);
            Assert.Equal(9, info.MinLength);
            Assert.Equal(PasswordStrength.Medium, info.Strength);
        }
    }
}

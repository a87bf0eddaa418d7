/*
 * Two edge cases of the java.security types: a digest stream over nothing reads as ended, and an
 * Identity is unequal to a plain object.
 */
using java.security;
using Xunit;

public class JavaSecurityTests
{
    /// <summary>
    /// An empty subclass, since Identity is abstract.
    /// </summary>
    class NamedIdentity : Identity
    {
    }

    [Fact]
    public void A_digest_stream_over_nothing_reports_end_of_stream()
    {
        var stream = new DigestInputStream(null, null);

        Assert.Equal(-1, stream.read());
        Assert.Equal(-1, stream.read(new byte[8], 0, 8));
    }

    [Fact]
    public void An_identity_is_not_equal_to_another_object()
    {
        Assert.False(new NamedIdentity().equals(new java.lang.Object()));
    }
}

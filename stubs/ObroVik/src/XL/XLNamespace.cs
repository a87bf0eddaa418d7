// Stand-in for the Office add-in host framework (ObroVik.XL). The suite's code imports this
// namespace but calls none of its types; this marker only lets the import stand.
namespace ObroVik.XL
{
	internal static class XLNamespace
	{
	}
}

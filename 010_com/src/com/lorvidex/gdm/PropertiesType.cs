/*
 * Declares seven empty classes in com.lorvidex.gdm with no fields or methods.
 */
using java.math;
using com.lorvidex.stream;

namespace com.lorvidex.gdm
{
	public class DataActionStatus
	{
	}

	public class QualityCheckStatus
	{
	}

	public class DataDeliveryStatus
	{
	}

	public class MultiSourceCheckStatus
	{
	}

	public class Action
	{
	}

	/// <summary>
	/// Inside this namespace the bare name Exception binds to this class, not System.Exception.
	/// </summary>
	public class Exception
	{
	}

	public class ExceptionHandler
	{
	}
}

/*
 * Declares the Status class in com.lorvidex.checks; it has no members.
 */
using com.lorvidex.calendar;
using com.lorvidex.checks;
using com.lorvidex.data;
using com.lorvidex.gdm;

namespace com.lorvidex.checks
{
	public class Status
	{
	}
}

/*
 * Pairs a forward contract with a reason text, but no constructor or setter stores either, so
 * getContract, getReason and toString return null.
 */
using System;
using String = java.lang.String;

namespace com.lorvidex.curve
{
	public class FailedValidation
	{
		public FailedValidation(ForwardContract contract, String reason)
		{
		}

		public FailedValidation(FailedValidation copy)
		{
		}

		public FailedValidation()
		{
		}

		public String toString()
		{
			return null;
		}

		public void setReason(String reason)
		{
		}

		public String getReason()
		{
			return null;
		}

		public ForwardContract getContract()
		{
			return null;
		}

		public void setContract(ForwardContract contract)
		{
		}
    }
}

/*
 * Models a forward contract with value, period codes, delivery and expiry dates, source metadata
 * and influence links, as a serializable class whose methods keep no state. Constructors,
 * including the copy constructor, store nothing, and getters return fixed values: numeric getters
 * return 1, Boolean comparisons return true, getStatus returns QualityStatus.Unchecked and every
 * other getter returns null. Every method that returns a ForwardContract or an array of them
 * returns null, so fluent-style calls cannot be chained.
 */
using System;
using System.Collections.Generic;
using com.lorvidex.calendar;
using com.lorvidex.curvebuilder.entity;
using org.joda.time;
using String = java.lang.String;
using Object = java.lang.Object;

namespace com.lorvidex.curve
{
	public class ForwardContract : java.io.Serializable
	{
		/// <summary>
		/// Instance field, not a constant, holding NaN; since NaN == NaN is false in C#, a missing
		/// value must be tested with Double.IsNaN, not ==.
		/// </summary>
		public Double MISSING_VALUE = Double.NaN;

		/// <summary>
		/// Copies nothing from fc, which may even be null, since the body never reads it.
		/// </summary>
		public ForwardContract(ForwardContract fc)
		{
		}

		public ForwardContract(String identifier, Double d, OnDate onDate, String location)
		{
		}

		public ForwardContract(String period, Double value, OnDate onDate)
		{
		}

		public ForwardContract()
		{
		}

		/// <summary>
		/// None of the eleven arguments is stored, so getPeriod, getVendor and getLocation return
		/// null after this constructor too.
		/// </summary>
		public ForwardContract(String id, PeriodCode p, Double v, String o, String vend, String prof, String loc, String period, String com, Object o2, String status)
		{
		}

		public ForwardContract(String uuid, Double d)
		{
		}

		public Boolean equals(Object o)
		{
			return true;
		}

		public String toString()
		{
			return null;
		}

		public int compareTo(ForwardContract t1)
		{
			return 1;
		}

		/// <summary>
		/// Returns 1, not MISSING_VALUE, whatever was passed to a constructor or setValue.
		/// </summary>
		public Double getValue()
		{
			return 1d;
		}

		public String getLocation()
		{
			return null;
		}

		/// <summary>
		/// Returns null rather than this contract, so a chain such as setValue(v).setRole(r) throws
		/// NullReferenceException at the second call; the same holds for every other
		/// ForwardContract-returning method.
		/// </summary>
		public ForwardContract setValue(Double y)
		{
			return null;
		}

		public String getRole()
		{
			return null;
		}

		public ForwardContract setRole(String role)
		{
			return null;
		}

		public ForwardContract setProfile(String profile)
		{
			return null;
		}

		public String getProfile()
		{
			return null;
		}

		public OnDate getDate()
		{
			return null;
		}

		public OnDate getExpiryDate()
		{
			return null;
		}

		public ForwardContract setPeriod(String v)
		{
			return null;
		}

		public String getPeriod()
		{
			return null;
		}

		public Boolean isAfter(ForwardContract toCompare)
		{
			return true;
		}

		public ForwardContract withDate(OnDate onDate)
		{
			return null;
		}

		public Boolean isBefore(ForwardContract toCompare)
		{
			return true;
		}

		public ForwardContract setSource(String source)
		{
			return null;
		}

		public String getSource()
		{
			return null;
		}

		public QualityStatus getStatus()
		{
			return QualityStatus.Unchecked;
		}

		public ForwardContract setStatus(QualityStatus calendarCheckStatusUnchecked)
		{
			return null;
		}

		public OnDate getStartOfDelivery()
		{
			return null;
		}

		public ForwardContract setStartOfDelivery(OnDate startDelivery)
		{
			return null;
		}

		public Double getQuotingDaycount()
		{
			return 1d;
		}

		public ForwardContract setFairValueCompliance(int fairValueCompliance)
		{
			return null;
		}

		public int getFairValueCompliance()
		{
			return 1;
		}

		public Double getViewerDaycount()
		{
			return 1d;
		}

		public ForwardContract setDataOffsetLocal(int i)
		{
			return null;
		}

		public ForwardContract clearInfluencedBy()
		{
			return null;
		}

		/// <summary>
		/// Neither this nor decrementPeriodCode changes any period code; both return null.
		/// </summary>
		public ForwardContract incrementPeriodCode()
		{
			return null;
		}

		public PeriodCode getRelativePeriodCode()
		{
			return null;
		}

		public ForwardContract setStatusInformation(String info)
		{
			return null;
		}

		public ForwardContract decrementPeriodCode()
		{
			return null;
		}

		public String getStatusInformation()
		{
			return null;
		}

		public PeriodCode getAbsolutePeriodCode()
		{
			return null;
		}

		public Boolean isImmediatelyAfter(ForwardContract toCompare)
		{
			return true;
		}

		public ForwardContract setLocation(String location)
		{
			return null;
		}

		public String getVendor()
		{
			return null;
		}

		public ForwardContract setVendor(String vendor)
		{
			return null;
		}

		public ForwardContract setPeriodCode(PeriodCode period)
		{
			return null;
		}

		public ForwardContract withPeriod(String period)
		{
			return null;
		}

		public String getProduct()
		{
			return null;
		}

		public String getCommodity()
		{
			return null;
		}

		public ForwardContract setCommodity(String commodity)
		{
			return null;
		}

		public ForwardContract setProduct(String product)
		{
			return null;
		}

		public PeriodCode getPeriodCode()
		{
			return null;
		}

		/// <summary>
		/// Returns 1 whatever setOrderNo received, so sorting contracts by order number keeps every
		/// pair tied.
		/// </summary>
		public int getOrderNo()
		{
			return 1;
		}

		public void setOrderNo(int orderNo)
		{
		}

		public Boolean isContainedIn(ForwardContract contract)
		{
			return true;
		}

		public Boolean isEquals(ForwardContract contract)
		{
			return true;
		}

		public Boolean isOverlaps(ForwardContract contract)
		{
			return true;
		}

		public ForwardContract asAbsolute()
		{
			return null;
		}

		public org.joda.time.DateTime getUpdateTime()
		{
			return null;
		}

		public int getPriceType()
		{
			return 1;
		}

		public ForwardContract addInfluencedBy(ForwardContract fc)
		{
			return null;
		}

		public ForwardContract setDate(OnDate onDate)
		{
			return null;
		}

		public ForwardContract resetUpdateTime()
		{
			return null;
		}

		public ForwardContract addInfluence(ForwardContract fc)
		{
			return null;
		}

		/// <summary>
		/// Returns 1 for every contract, independent of getUpdateTime, setUpdateTime or
		/// resetUpdateTime.
		/// </summary>
		public long getStaleness()
		{
			return 1L;
		}

		public ForwardContract setExpiryDate(OnDate expDate)
		{
			return null;
		}

		public Object getTag()
		{
			return null;
		}

		public ForwardContract setEndOfDelivery(OnDate endDelivery)
		{
			return null;
		}

		/// <summary>
		/// Returns null, not an empty array; asDays, asMonths and asQuarters do the same, so check
		/// for null before indexing.
		/// </summary>
		public ForwardContract[] asCalendarDays()
		{
			return null;
		}

		public ForwardContract clearInfluences()
		{
			return null;
		}

		public java.util.List getInfluencedBy()
		{
			return null;
		}

		public Boolean isContains(ForwardContract contract)
		{
			return true;
		}

		public OnDate getEndOfDelivery()
		{
			return null;
		}

		public ForwardContract[] asMonths()
		{
			return null;
		}

		/// <summary>
		/// getActualDays and getQuotingDays both return 1, so a one-day and a one-year contract
		/// report the same day counts.
		/// </summary>
		public int getActualDays()
		{
			return 1;
		}

		public int getQuotingDays()
		{
			return 1;
		}

		public ForwardContract[] asQuarters()
		{
			return null;
		}

		public ForwardContract[] asDays()
		{
			return null;
		}

		public void setUpdateTime(org.joda.time.DateTime updateTime)
		{
		}

		public java.util.List getInfluences()
		{
			return null;
		}

		/// <summary>
		/// Returns 1 even after setDataOffsetLocal, which stores nothing.
		/// </summary>
		public int getDataOffset()
		{
			return 1;
		}

		/// <summary>
		/// Has no effect; getPriceType keeps returning 1.
		/// </summary>
		public void setPriceType(int priceType)
		{
		}

		public ForwardContract asRelative()
		{
			return null;
		}

		public ForwardContract setTag(Object dc)
		{
			return null;
		}
	}
}

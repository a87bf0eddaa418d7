/*
 * Presents a serializable curve object with settings, status, metadata and a set of forward
 * contracts, but its methods keep no state: constructors, add, remove, update, the setters,
 * interpolate and sortTenors all return without effect. Each getter gives a fixed result, so
 * nothing written through a setter is read back. getStatus returns CurveStatus.Waiting,
 * getQualityStatus returns QualityStatus.Unchecked, getNumericSetting returns 1, every Boolean
 * query returns true and every other getter returns null. No call order matters, as no call
 * changes what a later call returns.
 */
using System;
using System.Collections.Generic;
using java.io;
using java.security;
using com.lorvidex.calendar;
using com.lorvidex.curvebuilder.define;
using com.lorvidex.curvebuilder.entity;
using com.lorvidex.data;
using org.joda.time;
using String = java.lang.String;

namespace com.lorvidex.curve
{
	public class CurveBuild : java.io.Serializable
	{
		/// <summary>
		/// Codes 0 to 3 for interpolate(int method); interpolate does not read its argument, so any
		/// int, these or others, is accepted.
		/// </summary>
		public const int INTERP_FWD_FILL = 0;

		public const int INTERP_LINEAR_FILL = 1;

		public const int INTERP_LAST_VAL = 2;

		public const int INTERP_BACK_FILL = 3;

		/// <summary>
		/// Stores neither cdef nor processLog: getDefinition and getProcessLogger still return null
		/// after construction, and the other constructors behave the same way.
		/// </summary>
		public CurveBuild(CurveDefinition cdef, OnDate onDate, ProcessLog processLog)
		{
		}

		public CurveBuild(OnDate onDate, ForwardCurve curve)
		{
		}

		public CurveBuild(OnDate onDate, ForwardCurve curve, String id)
		{
		}

		public CurveBuild(LocalDate onDate, ProcessLog e)
		{
		}

		public CurveBuild()
		{
		}

		/// <summary>
		/// Adds nothing, so getTenors and getTenor return null after any add or addAll overload,
		/// and repeated adds of one contract leave no duplicates.
		/// </summary>
		public void add(ForwardContract contract)
		{
		}

		public void add(String id, ForwardContract contract, OnDate time)
		{
		}

		public void add(PeriodCode pc, ForwardContract contract)
		{
		}

		public void add(String id, ForwardContract contract)
		{
		}

		public void add(ForwardContract[] contracts)
		{
		}

		public void add(ForwardContract contract, Boolean sortIfNew)
		{
		}

		public void remove(ForwardContract contract)
		{
		}

		public void remove(String period)
		{
		}

		public void update(ForwardContract contract)
		{
		}

		public String getName()
		{
			return null;
		}

		public void addAll(ForwardContract[] onTenors)
		{
		}

		public void addAll(ForwardContract[] contracts, Boolean sortIfNew)
		{
		}

		public String getMessage()
		{
			return null;
		}

		public String getId()
		{
			return null;
		}

		public void setName(String name)
		{
		}

		public CurveDefinition getDefinition()
		{
			return null;
		}

		/// <summary>
		/// The status value is not examined; any int, zero or negative included, returns without
		/// effect.
		/// </summary>
		public void removeAll(int status)
		{
		}

		public void removeAll()
		{
		}

		public Boolean isLive()
		{
			return true;
		}

		public Boolean isValid()
		{
			return true;
		}

		public void setProfile(String profile)
		{
		}

		public String getProfile()
		{
			return null;
		}

		public String getDate()
		{
			return null;
		}

		public VersionInformation getVersion()
		{
			return null;
		}

		public void setVersion(VersionInformation version)
		{
		}

		public void setQualityStatus(QualityStatus calendarCheckStatusUnchecked)
		{
		}

		public void setCompany(String company)
		{
		}

		public String getCompany()
		{
			return null;
		}

		public QualityStatus getQualityStatus()
		{
			return QualityStatus.Unchecked;
		}

		public void setUri(String uri)
		{
		}

		public String getUri()
		{
			return null;
		}

		/// <summary>
		/// Returns 1 for every key, including null and keys never passed to setNumericSetting.
		/// </summary>
		public double getNumericSetting(String key)
		{
			return 1d;
		}

		public void setNumericSetting(String key, double value)
		{
		}

		public void setBooleanSetting(String key, Boolean value)
		{
		}

		public Boolean getBooleanSetting(String key)
		{
			return true;
		}

		public void setId(String id)
		{
		}

		public void setMessage(String message)
		{
		}

		/// <summary>
		/// Returns Waiting even right after setStatus, so a status cannot be read back.
		/// </summary>
		public CurveStatus getStatus()
		{
			return CurveStatus.Waiting;
		}

		public void setStatus(CurveStatus success)
		{
		}

		public void setBootstrapCurve(Boolean boot)
		{
		}

		public String getProcessLog()
		{
			return null;
		}

		public void setProcessLog(String processLog)
		{
		}

		public java.util.ArrayList getTenors()
		{
			return null;
		}

		public ForwardContract getTenor(String period)
		{
			return null;
		}

		public void setDate(String dateExpirationMonthPeriod)
		{
		}

		public void setLocalDate(LocalDate localDate)
		{
		}

		public void setInputs(java.util.List inputs)
		{
		}

		public java.util.List getInputs()
		{
			return null;
		}

		/// <summary>
		/// isValid also returns true, so callers cannot treat hasErrors and isValid as opposites.
		/// </summary>
		public Boolean hasErrors()
		{
			return true;
		}

		public LocalDate getDateSetting(String key)
		{
			return null;
		}

		public LocalDate onDate()
		{
			return null;
		}

		public String getSetting(String key)
		{
			return null;
		}

		public Boolean isMarketCurve()
		{
			return true;
		}

		public TenorMap getTenorMap()
		{
			return null;
		}

		public Boolean isBootstrapCurve()
		{
			return true;
		}

		public void setDefinition(CurveDefinition cdef)
		{
		}

		public ForwardCurve getCurveData()
		{
			return null;
		}

		public ForwardCurve getCurveData(Boolean bootstrap)
		{
			return null;
		}

		public void setDateSetting(String key, LocalDate value)
		{
		}

		public void setLive(Boolean live)
		{
		}

		public void setCurveData(ForwardCurve forwardCurve, OnDate onDate)
		{
		}

		/// <summary>
		/// Returns null and not an empty array; a foreach over the result throws
		/// NullReferenceException.
		/// </summary>
		public String[] getSettingKeys()
		{
			return null;
		}

		public void interpolate(int method)
		{
		}

		public void sortTenors()
		{
		}

		public void sortTenors(ProcessLog processLog, Boolean reorderGreaterThanTwoTenors, Boolean forceSort)
		{
		}

		public ProcessLog getProcessLogger()
		{
			return null;
		}

		public void setSetting(String key, String value)
		{
		}

		public void setValid(Boolean valid)
		{
		}

		/// <summary>
		/// Returns true for any contract, null or one never added.
		/// </summary>
		public Boolean Exists(ForwardContract contract)
		{
			return true;
		}

		public void removeSetting(String key)
		{
		}

		public Boolean hasMissing()
		{
			return true;
		}

		public void setMarketCurve(Boolean mktCurve)
		{
		}
    }
}

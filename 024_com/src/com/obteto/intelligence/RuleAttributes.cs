namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// A class containing the optional attribute specifications for a particular rule. Rule attributes are used for modifying the behavior
	/// and timing of rule execution.
	/// </summary>
	public class RuleAttributes : java.io.Serializable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleAttributes()
		{
		}

		/// <returns> the set attributes as a string </returns>
		public virtual java.lang.String toString()
		{
			// Always null, not the attribute list the doc comment describes.
			return null;
		}

		/// <summary>
		/// Returns a clone of this rule attribute. </br>
		/// This allows editing without altering the original rule.
		/// </summary>
		public virtual RuleAttributes Clone()
		{
			// Always null; callers cannot edit a copy through the result.
			return null;
		}

		/// <returns> the last condition set by no-loop </returns>
		public virtual bool isNoLoop()
		{
			// Always true, even after setNoLoop(false).
			return true;
		}

		public virtual void setNoLoop(bool noLoop)
		{
		}

		/// <summary>
		/// Returns the ruleFlowGroup of the rule.
		/// </summary>
		public virtual java.lang.String getRuleFlowGroup()
		{
			return null;
		}

		public virtual void setRuleFlowGroup(java.lang.String ruleFlowGroup)
		{
		}

		/// <returns> the last condition set by lock-on-active </returns>
		public virtual bool isLockOnActive()
		{
			// Always true, even after setLockOnActive(false).
			return true;
		}

		public virtual void setLockOnActive(bool lockOnActive)
		{
		}

		/// <returns> the salience of the rule </returns>
		public virtual int getSalience()
		{
			// Always 1, so every rule reports the same salience and salience gives no ordering
			// between rules.
			return 1;
		}

		public virtual void setSalience(int salience)
		{
		}

		/// <summary>
		/// Returns the agendaGroup of the rule.
		/// </summary>
		public virtual java.lang.String getAgendaGroup()
		{
			return null;
		}

		public virtual void setAgendaGroup(java.lang.String agendaGroup)
		{
		}

		/// <returns> the last condition set by auto-focus </returns>
		public virtual bool isAutoFocus()
		{
			// Always true, even after setAutoFocus(false).
			return true;
		}

		public virtual void setAutoFocus(bool autoFocus)
		{
		}

		/// <summary>
		/// Returns the activationGroup of the rule.
		/// </summary>
		public virtual java.lang.String getActivationGroup()
		{
			return null;
		}

		public virtual void setActivationGroup(java.lang.String activationGroup)
		{
		}

		/// <returns> the dialect of the rule </returns>
		public virtual java.lang.String getDialect()
		{
			return null;
		}

		public virtual void setDialect(java.lang.String dialect)
		{
		}

		/// <returns> the start date of the rule </returns>
		public virtual java.util.Date getDateEffective()
		{
			// Always null, so no effective start date is ever reported.
			return null;
		}

		public virtual void setDateEffective(java.util.Date dateEffective)
		{
		}

		/// <returns> the stop date of the rule </returns>
		public virtual java.util.Date getDateExpires()
		{
			// Always null, so no expiry date is ever reported.
			return null;
		}

		public virtual void setDateExpires(java.util.Date dateExpires)
		{
		}

		/// <summary>
		/// Always 1L, whatever setDuration was given.
		/// </summary>
		public virtual long getDuration()
		{
			return 1L;
		}

		/// <summary>
		/// The value is discarded; getDuration stays 1L.
		/// </summary>
		public virtual void setDuration(long duration)
		{
		}
	}
}

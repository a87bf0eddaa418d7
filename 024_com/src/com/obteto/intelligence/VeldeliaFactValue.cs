namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// Class used for indexed data within a fact (i.e. time series data).
	/// Stores a value (a <code>double</code>), an index (a <code>Date</code>), and a status flag. The index, combined with
	/// the status flag, form the primary key of the GIQX table. Typically the status flag is <code>STORAGE_NEW</code>.
	/// Any rule that alters a current value with a Correction action, will set the status to <code>STORAGE_UPDATED</code>.
	/// An argument for having two states is to segregate data into what happened before and after an update.
	/// JGeniqOracleWorkingMemoryDAO#stageData(File) whereas the base load(), vs incrementalUpdate().
	/// The archiving process replaces updated data with the new values and sets the status to <code>STORAGE_OLD</code>.
	/// <p>
	/// Uses:
	/// <ul>  Staging tables
	///   <li> <code>STORAGE_NEW</code>
	///   <li> <code>STORAGE_CORRECTION</code>
	/// </ul>
	/// <ul>  Operational tables
	///   <li> <code>STORAGE_OLD</code>
	///   <li> <code>STORAGE_NEW</code>
	/// </ul>
	/// </p> </summary>
	public class VeldeliaFactValue : java.io.Serializable
	{
		/// <summary>
		/// Value indicating that this value has been updated (with/by a correction / action) and has not yet been archived.
		/// </summary>
		/// <seealso cref= Correction </seealso>
		public const int STORAGE_OLD = 0;

		/// <summary>
		/// Value indicating that this value is the primary value. </br>
		/// This value may also be set during incremental data updates. </br>
		/// This is the default value.
		/// </summary>
		public const int STORAGE_NEW = 1;

		/// <summary>
		/// Value indicating that this value has been updated (i.e. set) by a correction in one of the rules. </br>
		/// This value will take the place of previously updated values, a total of <em>two</em> values will be stored,
		/// the previous and the most recent. </br>
		/// The data store will archive the previous rows with STORAGE_CORRECTION for historical access.
		/// </summary>
		/// <seealso cref= Correction </seealso>
		public const int STORAGE_CORRECTION = 2;

		/// <summary>
		/// Value indicating that this value is a incremental update (i.e. is staged) </br>
		/// This value will be committed to the current rows with STORAGE_NEW. </br>
		/// </summary>
		/// <seealso cref= Correction </seealso>
		public const int STORAGE_STAGED = 3;

		/// <summary>
		/// Creates a <code>VeldeliaFactValue</code> from a <code>Date</code> index and a value
		/// with status equal to <code>STORAGE_NEW</code>.
		/// </summary>
		/// <param name="index"> the date. </param>
		/// <param name="value"> the value. </param>
		public VeldeliaFactValue(java.util.Date index, double value)
		{
		}

		/// <summary>
		/// Creates a <code>VeldeliaFactValue</code> from a <code>Date</code> index and a value
		/// and a status.
		/// </summary>
		/// <param name="index"> the date. </param>
		/// <param name="value"> the value. </param>
		/// <param name="status"> the status. </param>
		public VeldeliaFactValue(java.util.Date index, double value, int status)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public VeldeliaFactValue()
		{
		}

		/// <returns> the value </returns>
		public virtual double getValue()
		{
			// Always 1.0, whatever was passed to a constructor or to setValue.
			return 1d;
		}

		public virtual void setValue(double value)
		{
		}

		/// <returns> the <code>Date</code> index </returns>
		public virtual java.util.Date getIndex()
		{
			// Always null, so the index cannot serve as part of a key as the class comment
			// describes.
			return null;
		}

		/// <summary>
		/// The status is discarded, and no range check is made against the STORAGE_ constants.
		/// </summary>
		public virtual void setStatus(int status)
		{
		}

		/// <returns> the archive status flag </returns>
		/// <seealso cref= #STORAGE_NEW </seealso>
		/// <seealso cref= #STORAGE_OLD </seealso>
		/// <seealso cref= #STORAGE_CORRECTION </seealso>
		/// <seealso cref= #STORAGE_STAGED </seealso>
		public virtual int getStatus()
		{
			// Always 1, which equals STORAGE_NEW, whatever status was set.
			return 1;
		}

		/// <param name="value"> a <code>Date</code> index </param>
		public virtual void setIndex(java.util.Date value)
		{
		}
	}
}

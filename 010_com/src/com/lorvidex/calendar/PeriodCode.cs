/*
 * Period codes are identified by integer type constants in two blocks, 0 to 33 and 100 to 128,
 * plus 999 for custom periods, with separate season numbers 0 to 3. The seven constructors ignore
 * their arguments and parse has an empty body, so every instance reports the same values. getType
 * and the other int accessors return 1, every bool query and equals return true, and every method
 * returning a PeriodCode, string or list returns null.
 */
using System;
using System.Collections.Generic;
using org.joda.time;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// <p>This class represents a flat, external view of a period code. Clients can 
	/// use getType(), getCode(), getAbsoluteType() etc to determine the characteristics
	/// of the period. The internal guts are handled by PeriodCodeHelper.
	/// </summary>
	public class PeriodCode
    {
		/// <summary>
		/// TYPE_INVALID is -1, below both blocks, so a range test such as type &gt;= 0 excludes it.
		/// </summary>
		public const int TYPE_INVALID   = -1;
        /// <summary>
        /// The first pairs line up across the two blocks by adding 100: TYPE_QH 0 and
        /// TYPE_QH_RELATIVE 100, TYPE_HH 1 and 101, TYPE_HOURLY 2 and TYPE_HOUR_RELATIVE 102. Later
        /// pairs do not, for example TYPE_MON 6 against TYPE_MON_RELATIVE 113, so no fixed offset
        /// converts between the blocks.
        /// </summary>
        public const int TYPE_QH        =  0;
        public const int TYPE_HH        =  1;
        public const int TYPE_HOURLY    =  2;
        public const int TYPE_DAILY     =  3;
        public const int TYPE_WEEKLY    =  4;
        public const int TYPE_WDNW_ABS  =  5;
        public const int TYPE_MON  		=  6;
        public const int TYPE_LOM      	=  7;
        public const int TYPE_MONTHLY   =  8;
        public const int TYPE_QUARTERLY =  9;
        public const int TYPE_YEAR      = 10;
        public const int TYPE_GASYEAR   = 11;
        public const int TYPE_STRIP     = 12;
        public const int TYPE_SWAP      = 13;
        public const int TYPE_SEASONAL  = 14;
        public const int TYPE_WEEKEND   = 15;
        public const int TYPE_EOM       = 16;
        public const int TYPE_EOQ       = 17;
        public const int TYPE_EOY       = 18;
        public const int TYPE_YANN      = 19;
		public const int TYPE_HY		= 20;
		public const int TYPE_HM		= 21;
		
		/// <summary>
		/// Values 22 to 24 are unassigned; the block resumes at 25 with TYPE_SPOT.
		/// </summary>
		public const int TYPE_SPOT      = 25;
		public const int TYPE_WD		= 26;
		public const int TYPE_ON		= 27;
		public const int TYPE_TN		= 28;
		public const int TYPE_SN		= 29;
		public const int TYPE_SW		= 30;
		public const int TYPE_FIN_W		= 31;
		public const int TYPE_FIN_M		= 32;
		public const int TYPE_FIN_Y		= 33;

		public const int TYPE_QH_RELATIVE    = 100;
        public const int TYPE_HH_RELATIVE    = 101;
        public const int TYPE_HOUR_RELATIVE  = 102;
        public const int TYPE_DA  			 = 103;
        public const int TYPE_CDA			 = 104;
        public const int TYPE_BOW   		 = 105;
        public const int TYPE_PROMPT   		 = 106;
		/// <summary>
		/// TYPE_WA and TYPE_WEEK_RELATIVE share the value 107, so an int comparison cannot tell
		/// them apart and a switch can use only one of them as a case label; 108 is unassigned.
		/// </summary>
		public const int TYPE_WA			 = 107;
		public const int TYPE_WEEK_RELATIVE  = 107;
        public const int TYPE_WKD   		 = 109;
        public const int TYPE_WDNW  	     = 110;
        public const int TYPE_DTD 	 		 = 111;
        public const int TYPE_BOM     	 	 = 112;
        public const int TYPE_MON_RELATIVE   = 113;
        public const int TYPE_LOM_RELATIVE   = 114;
        public const int TYPE_MONTH_RELATIVE = 115;
        public const int TYPE_EOM_RELATIVE   = 116;
        public const int TYPE_QUARTER_RELATIVE = 117;
        public const int TYPE_EOQ_RELATIVE   = 118;
        public const int TYPE_BOQ     	 	 = 119;
        public const int TYPE_SEASON_RELATIVE = 120;
        public const int TYPE_NEXTSEASON_RELATIVE = 121;
        public const int TYPE_YEAR_RELATIVE  = 122;
        public const int TYPE_GASYEAR_RELATIVE = 123;
        public const int TYPE_EOY_RELATIVE   = 124;
        public const int TYPE_BOY     	 	 = 125;
        public const int TYPE_YANN_RELATIVE  = 126;
		public const int TYPE_HY_RELATIVE	 = 127;
		public const int TYPE_HM_RELATIVE	 = 128;

        public const int TYPE_CUSTOM    		= 999;		// custom periods (e.g. you can have a calendar of 4 hour periods)
		
		/// <summary>
		/// Season numbers 0 to 3 run spring, summer, autumn, winter and overlap the type constants,
		/// so 0 means TYPE_QH or SEASON_SPRING depending on which field holds it.
		/// </summary>
		public const int SEASON_SPRING = 0;
		public const int SEASON_SUMMER = 1;
		public const int SEASON_AUTUMN = 2;
		public const int SEASON_WINTER = 3;
 
		public PeriodCode( int p1 , int p2 , int p3 ) {}
		public PeriodCode( int p1 , int p2 , int p3 , int p4 ) {}
		public PeriodCode( int p1 , int p2 , int p3 , int p4 , int p5 ) {}
		public PeriodCode( string p1 ) {}
		public PeriodCode() {}
		public PeriodCode( int p1 ) {}
		public PeriodCode( int p1 , int p2 ) {}

		/// <summary>
		/// Returns true for any argument, including null or an object of another type, so any two
		/// codes compare equal.
		/// </summary>
		public bool equals( Object p1 ) { return true;}
		public string toString() { return default;}
		public bool isAbsolute() { return true;}
		/// <summary>
		/// Returns 1, which is TYPE_HH, for every instance whatever was passed to the constructor.
		/// </summary>
		public int getType() { return 1;}
		public void parse( string p1 ) {}
		public bool isValid() { return true;}
		public int getStartMonthForSeason() { return 1;}
		public int getSeason() { return 1;}
		public int getDay() { return 1;}
		public int getToYear() { return 1;}
		public void setToYear( int p1 ) {}
		public bool isRelative() { return true;}
		public PeriodCode setSeason( int p1 ) { return default;}
		public static PeriodCode fromCode( string p1 ) { return default;}
		public bool gt( PeriodCode p1 ) { return true;}
		public void setYear( int p1 ) {}
		public void setPeriod( int p1 ) {}
		public bool isCurrentMonth() { return true;}
		public PeriodCode addAlias( string p1 ) { return default;}
		public int getPeriod() { return 1;}
		public java.util.List getAliases() { return default;}
		public void setDay( int p1 ) {}
		public bool isShortTenor() { return true;}
		public bool isMonthly() { return true;}
		public PeriodCode nextPeriod() { return default;}
		public bool isWeekly() { return true;}
		public bool isDaily() { return true;}
		public bool isHourly() { return true;}
		public void setType( int p1 ) {}
		public int getYearStart() { return 1;}
		public int getAbsoluteType() { return 1;}
		public int getToPeriod() { return 1;}
		public PeriodCode previousPeriod() { return default;}
		public void setToPeriod( int p1 ) {}
		public int getRelativeType() { return 1;}
		public void setYearStart( int p1 ) {}
		public int getYear() { return 1;}
		public string getCode() { return default;}
		public string getDescription() { return default;}
	}
}

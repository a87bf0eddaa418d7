using System;
using java.util;
using java.text;
using java.io;
using java.sql;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Map object types.
    /// </summary>
    public class GdmConstants : BaseConstants {
        /// <summary>
        /// Namespace type for the curve data model.
        /// </summary>
        public const int MODEL = 1;

        /// <summary>
        /// Namespace type for the profile.
        /// </summary>
        public const int PROFILE = 2;

        /// <summary>
        /// Namespace type for the version.
        /// </summary>
        public const int VERSION = 3;

        /// <summary>
        /// Namespace type for the group that contains curves and matrices.
        /// </summary>
        public const int GROUP = 4;

        /// <summary>
        /// Namespace type for the curve data model.
        /// </summary>
        public const int CURVE = 5;

        /// <summary>
        /// Namespace type for the matrix data model.
        /// </summary>
        public const int MATRIX = 6;

        /// <summary>
        /// Namespace type for the model options for rule building within management clients.
        /// </summary>
        public const int OPTION = 7;

        /// <summary>
        /// Event type for the adding and removal of modelss.
        /// </summary>
        public const int MODELEVENT = 20;

        /// <summary>
        /// Event type for the adding and removal of profiles.
        /// </summary>
        public const int PROFILEEVENT = 21;

        /// <summary>
        /// Event type for the adding and removal of versions.
        /// </summary>
        public const int VERSIONEVENT = 22;

        /// <summary>
        /// Event type for the adding and removal of groups.
        /// </summary>
        public const int GROUPEVENT = 23;

        /// <summary>
        /// Event type for the adding and removal of curves.
        /// </summary>
        public const int CURVEEVENT = 24;

        /// <summary>
        /// Event type for the adding and removal of matrices.
        /// </summary>
        public const int MATRIXEVENT = 25;

        /// <summary>
        /// Unit dimension object for energy units.
        /// </summary>
        public const int UNIT_DIM_ENERGY = 1;

        /// <summary>
        /// Unit dimension object for mass units.
        /// </summary>
        public const int UNIT_DIM_MASS = 2;

        /// <summary>
        /// Unit dimension object for power units.
        /// </summary>
        public const int UNIT_DIM_POWER = 3;

        /// <summary>
        /// Unit dimension object for speed units.
        /// </summary>
        public const int UNIT_DIM_SPEED = 4;

        /// <summary>
        /// Unit dimension object for volume units.
        /// </summary>
        public const int UNIT_DIM_VOLUME = 5;

        /// <summary>
        /// Unit dimension object for length units.
        /// </summary>
        public const int UNIT_DIM_LENGTH = 6;

        /// <summary>
        /// Unit dimension object for angle units.
        /// </summary>
        public const int UNIT_DIM_ANGLE = 7;

        /// <summary>
        /// Unit dimension object for temperature units.
        /// </summary>
        public const int UNIT_DIM_TEMPERATURE = 8;

        /// <summary>
        /// Unit dimension object for pressure units.
        /// </summary>
        public const int UNIT_DIM_PRESSURE = 9;

        /// <summary>
        /// Unit dimension object for frequency units.
        /// </summary>
        public const int UNIT_DIM_FREQUENCY = 10;

        /// <summary>
        /// Unit dimension object for other units.
        /// </summary>
        public const int UNIT_DIM_OTHER = 11;

        /// <summary>
        /// Max. number of SQL params. i.e. A batch is within the limits of what's accepted i.e. exceptions are not thrown.
        /// </summary>
        public const int SQL_BATCH_SIZE = 200;

        /// <summary>
        /// Value used by Version objects to set Holidays to a Standard calendar
        /// </summary>
        public const int STANDARD_CALENDAR = 0;

        /// <summary>
        /// Value used by Version objects to set Holidays to a Non-Regular calendar
        /// </summary>
        public const int NON_REGULAR_CALENDAR = 1;

        /// <summary>
        /// Value used by Version objects to set Holidays to a Holiday calendar, all entries in the matrix are used as Holidays
        /// </summary>
        public const int HOLIDAY_CALENDAR = 3;

        /// <summary>
        /// Value used by Version objects to set Holidays to a Rollover calendar, all entries in the matrix are used as Rollover Days (i.e. No rollover)
        /// </summary>
        public const int ROLLOVER_CALENDAR = 4;
    }
}

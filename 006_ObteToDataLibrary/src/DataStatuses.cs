/*
 * Packs several independent status fields of a data point into one integer stored as a double, and
 * reads them back. Each field has its own bit range: check state in bits 0–3, action state in bits
 * 4–7, multi-source check state in bits 8–10, delivery state in bits 11–13 and the locked flag in
 * bit 14. The static Get/Set pairs do the bit work on a raw value, so callers can use them without
 * an instance. A DataStatuses instance holds one packed value, and its state properties go through
 * those same pairs. Only Value is serialized, so the packed integer is the whole persisted state.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    [Guid("FCF0F9A3-D4BB-4AE7-A98C-C4110727354E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataStatuses))]
    [Serializable]
    [DataContract]
    public class DataStatuses : IEntity<DataStatuses>, _DataStatuses
    {
        /// <summary>
        /// Holds the packed bits. Every write path rounds to a whole number through
        /// Convert.ToInt32, or stores 0 for a missing input, so fractions never survive.
        /// </summary>
        private double _Value;
        /// <summary>
        /// Caller-owned data: it is not serialized (XmlIgnore), and CopyFrom and Clone do not copy
        /// it.
        /// </summary>
        private object _Tag;

        // Status codes
        private const int DS_NONE = 0;
        /// <summary>
        /// Each mask is the field's lowest bit times its largest value, and the next field starts
        /// one bit above that mask: 1/0xF, 0x10/0xF0, 0x100/0x700, 0x800/0x3800, then the locked
        /// bit 0x4000. Changing one width shifts every later field and changes the meaning of
        /// stored values.
        /// </summary>
        private const int DS_CHECKSTATE = 1;
        private const int DS_CHECKSTATEMASK = DS_CHECKSTATE*0xF;
        private const int DS_ACTIONSTATE = DS_CHECKSTATEMASK + 1;
        private const int DS_ACTIONSTATEMASK = DS_ACTIONSTATE*0xF;
        private const int DS_MULTISOURCECHECKSTATE = DS_ACTIONSTATEMASK + DS_ACTIONSTATE;
        private const int DS_MULTISOURCESTATECHECKMASK = DS_MULTISOURCECHECKSTATE*0x7;
        private const int DS_DELIVERYSTATE = DS_MULTISOURCESTATECHECKMASK + DS_MULTISOURCECHECKSTATE;
        private const int DS_DELIVERYSTATEMASK = DS_DELIVERYSTATE*0x7;
        private const int DS_LOCKED = DS_DELIVERYSTATEMASK + DS_DELIVERYSTATE;

        public static DataCheckState GetCheckState(double value)
        {
            // A missing value reads as the empty state instead of being converted.
            if (value.IsMissing())
                return DataCheckState.Unchecked;
            // Masks out the field, then divides by its lowest bit to shift it down; e.g. 0x4012 &
            // 0xF = 2.
            return (DataCheckState)((Convert.ToInt32(value) & DS_CHECKSTATEMASK) / DS_CHECKSTATE);
        }

        public static double SetCheckState(double value, DataCheckState state)
        {
            // A state below 0 or above 15 (the field's four-bit range) falls back to Unchecked, so
            // it cannot spill into the action bits.
            if ((int)state < DS_NONE || (int)state > DS_CHECKSTATEMASK)
                state = DataCheckState.Unchecked;
            // Clears this field's bits, keeps all others, then ORs in the state. No shift is
            // needed because the field starts at bit 0.
            return (Convert.ToInt32(value) & ~DS_CHECKSTATEMASK) | (int)state;
        }

        public static DataActionState GetActionState(double value)
        {
            if (value.IsMissing())
                return DataActionState.Unapproved;
            // Example: 0x4012 & 0xF0 = 0x10, and 0x10 / 0x10 gives action state 1.
            return (DataActionState)((Convert.ToInt32(value) & DS_ACTIONSTATEMASK) / DS_ACTIONSTATE);
        }

        public static double SetActionState(double value, DataActionState state)
        {
            // The allowed range is 0 to 15, matching the four action bits; anything else becomes
            // Unapproved.
            if ((int)state < DS_NONE || (int)state > DS_CHECKSTATEMASK)
                state = DataActionState.Unapproved;
            // Multiplying by 0x10 shifts the state into bits 4–7; e.g. state 3 on value 0x2 gives
            // 0x32.
            return (Convert.ToInt32(value) & ~DS_ACTIONSTATEMASK) | ((int)state * DS_ACTIONSTATE);
        }

        public static DataMultiSourceCheckState GetMultiSourceCheckState(double value)
        {
            if (value.IsMissing())
                return DataMultiSourceCheckState.Unchecked;
            // The field spans bits 8–10, so the result is 0 to 7.
            return (DataMultiSourceCheckState)((Convert.ToInt32(value) & DS_MULTISOURCESTATECHECKMASK) / DS_MULTISOURCECHECKSTATE);
        }

        public static double SetMultiSourceCheckState(double value, DataMultiSourceCheckState state)
        {
            // Only 0 to 7 fit the three-bit field; other states become Unchecked.
            if ((int)state < DS_NONE || (int)state > 0x7)
                state = DataMultiSourceCheckState.Unchecked;
            // Example: state 5 on value 0 gives 5 * 0x100 = 0x500.
            return (Convert.ToInt32(value) & ~DS_MULTISOURCESTATECHECKMASK) | ((int)state * DS_MULTISOURCECHECKSTATE);
        }

        public static DataDeliveryState GetDeliveryState(double value)
        {
            if (value.IsMissing())
                return DataDeliveryState.None;
            // Delivery sits in bits 11–13; e.g. 0x1800 & 0x3800 = 0x1800, and 0x1800 / 0x800 gives
            // 3.
            return (DataDeliveryState)((Convert.ToInt32(value) & DS_DELIVERYSTATEMASK) / DS_DELIVERYSTATE);
        }

        public static double SetDeliveryState(double value, DataDeliveryState state)
        {
            // Out-of-range states (below 0 or above 7) become None.
            if ((int)state < DS_NONE || (int)state > 0x7)
                state = DataDeliveryState.None;
            return (Convert.ToInt32(value) & ~DS_DELIVERYSTATEMASK) | ((int)state * DS_DELIVERYSTATE);
        }

        public static bool GetLockedState(double value)
        {
            if (value.IsMissing())
                return false;
            // The flag is the single bit 0x4000, so this is true only when that bit is set.
            return (Convert.ToInt32(value) & DS_LOCKED) == DS_LOCKED;
        }

        public static double SetLockedState(double value, bool state)
        {
            // Setting ORs the bit in and clearing ANDs it out. Other fields stay untouched, though
            // the value is still rounded to an integer either way.
            return state ? Convert.ToInt32(value) | DS_LOCKED : Convert.ToInt32(value) & ~DS_LOCKED;
        }

        /// <summary>
        /// Quality is always listed, and each other field only when it differs from its empty
        /// state. Three entries come out as "Quality: …, Action: … and Locked: True".
        /// </summary>
        public static string GetStatusText(double value)
        {
            List<string> infos = new List<string> { "Quality: " + GetCheckState(value) };
            if (GetActionState(value) != DataActionState.Unapproved)
                infos.Add("Action: " + GetActionState(value));
            if (GetMultiSourceCheckState(value) != DataMultiSourceCheckState.Unchecked)
                infos.Add("Multi-Source: " + GetMultiSourceCheckState(value));
            if (GetDeliveryState(value) != DataDeliveryState.None)
                infos.Add("Delivery: " + GetDeliveryState(value));
            if (GetLockedState(value))
                infos.Add("Locked: True");
            // With one entry the join is skipped. Otherwise all entries but the last are
            // comma-joined, and the last is appended after " and ".
            if (infos.Count > 1)
                return Strings.Join(infos.GetRange(0, infos.Count - 1).ToArray(), ", ") + " and " + infos[infos.Count - 1];
            return infos[0];
        }

        public string ToXml() => this.ConvertToXml();
        /// <summary>
        /// Deserializes into a fresh instance and copies only its Value across, so this instance's
        /// Tag is kept.
        /// </summary>
        public void FromXml(string xml) => CopyFrom(xml.ConvertFromXml<DataStatuses>());
        public string ToJson() => this.ConvertToJson();
        public void FromJson(string json) => CopyFrom(json.ConvertFromJson<DataStatuses>());

        /// <summary>
        /// Clone goes through CopyTo and then CopyFrom, so only Value is carried over; the copy's
        /// Tag stays null.
        /// </summary>
        public DataStatuses Clone()
        {
            DataStatuses statuses = new DataStatuses();
            CopyTo(statuses);
            return statuses;
        }

        public void CopyFrom(DataStatuses statuses)
        {
            Value = statuses.Value;
        }

        public void CopyTo(DataStatuses statuses)
        {
            statuses.CopyFrom(this);
        }

        /// <summary>
        /// Each state property reads and rewrites only its own bit range of _Value. They are
        /// XmlIgnore because Value already carries them.
        /// </summary>
        [XmlIgnore]
        public DataCheckState CheckState
        {
            get => GetCheckState(_Value);
            set => _Value = SetCheckState(_Value, value);
        }

        [XmlIgnore]
        public DataActionState ActionState
        {
            get => GetActionState(_Value);
            set => _Value = SetActionState(_Value, value);
        }

        [XmlIgnore]
        public DataMultiSourceCheckState MultiSourceCheckState
        {
            get => GetMultiSourceCheckState(_Value);
            set => _Value = SetMultiSourceCheckState(_Value, value);
        }

        [XmlIgnore]
        public DataDeliveryState DeliveryState
        {
            get => GetDeliveryState(_Value);
            set => _Value = SetDeliveryState(_Value, value);
        }

        [XmlIgnore]
        public bool LockedState
        {
            get => GetLockedState(_Value);
            set => _Value = SetLockedState(_Value, value);
        }

        [XmlElement]
        [DataMember]
        public double Value
        {
            get => _Value;
            // The value is rounded with Convert.ToInt32, which rounds halves to even (2.5 becomes
            // 2); a missing value is stored as 0.
            set => _Value = value.IsMissing() ? 0 : Convert.ToInt32(value);
        }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        public override string ToString()
        {
            return GetStatusText(Value);
        }

        public DataStatuses()
        {
            _Value = 0;
        }

        public DataStatuses(double value)
        {
            // Uses the same normalization as the Value setter.
            _Value = value.IsMissing() ? 0 : Convert.ToInt32(value);
        }
    }
}

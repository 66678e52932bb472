/*
 * Serializes settings objects into named sections of an XML document and seals the document with a
 * SHA-1 hash. Each Save method appends child elements under a section element that must already
 * exist below the root. Some elements are written only when the passed revision is new enough or
 * FormMain.UnitType matches. AddHash stores a Base64 digest of the whole document text in the
 * root's Hash element, and CheckHash recomputes that digest with Hash blanked. So AddHash must run
 * last, while Hash is still empty, or the two digests cannot match.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Xml.Linq;
using System.Security.Cryptography;

namespace ELVOVIO
{
    public partial class Settings : UserControl, ISettings
    {
        /// <summary>
        /// Appends system settings under the SystemSettings element, which must already exist or
        /// the call throws. A gated argument evaluates to null when its revision or unit check
        /// fails, and XContainer.Add ignores null content, so that element is left out rather than
        /// written empty. CTNeutral is filled from CTNeutralRating, so the element name and
        /// property name differ.
        /// </summary>
        public static void SaveSysSettings(XDocument doc, SystemSettings settings, SwVer rev)
        {
            doc.Root.Element("SystemSettings").Add
            (
                new XElement("CTRating", settings.CTRating),
                new XElement("CTSecondary", settings.CTSecondary),
                rev >= REL_4_2_VERSION ? new XElement("CTNeutral", settings.CTNeutralRating) : null,
                new XElement("CTNeutralSec", settings.CTNeutralSec),                
                new XElement("Frequency", settings.Frequency),
                new XElement("BkrPosCntType", settings.BkrPosCntType),
                new XElement("PowerDirection", settings.PowerDirection),
                rev >= REL_4_VERSION ? new XElement("CTAutoPolarity", settings.CTAutoPolarity) : null,
                rev >= REL_4_VERSION ? new XElement("PowerDemandPeriod", settings.PowerDemandPeriod) : null,
                FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW ? new XElement("BreakerL", settings.BreakerL) : null,
                FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF ? new XElement("HPCDevice", settings.HPCdevice) : null
            );
        }
        /// <summary>
        /// Writes device protection settings under Settings in argument order. Several element
        /// names differ from their properties: QTCtrlEnabled comes from ModbusQTEnabled, NegSeqOV
        /// from PLPickup, PhaseLoss* from PL*, and CTOpenAlarmEnabled from OpenCircuitCT.
        /// </summary>
        public static void SaveDevSettings(XDocument doc, DeviceSettings settings, SwVer rev)
        {
            // Read once so all six NW-only elements are decided by the same unit type.
            bool isNW = (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW);
            // ZoneBlock and ZoneBlock2 are bit masks split into three 0/1 elements: bit 0 gives
            // ST, bit 1 gives Inst and bit 2 gives GF. For example, ZoneBlock 5 (binary 101)
            // writes ZoneBlockST 1, ZoneBlockInst 0 and ZoneBlockGF 1, and any higher bits are not
            // saved.
            doc.Root.Element("Settings").Add
            (
                new XElement("LTEnabled", settings.LTEnabled),
                new XElement("LTPickup", settings.LTPickup),
                new XElement("LTDelay", settings.LTDelay),
                new XElement("LTThermMem", settings.LTThermMem),
                new XElement("STEnabled", settings.STEnabled),
                new XElement("STPickup", settings.STPickup),
                new XElement("STDelay", settings.STDelay),
                new XElement("STI2T", settings.STI2T),
                new XElement("GFType", settings.GFType),
                new XElement("GFPickup", settings.GFPickup),
                new XElement("GFDelay", settings.GFDelay),
                new XElement("GFI2T", settings.GFI2T),
                rev >= REL_4_1_VERSION ? new XElement("GFAlarm", settings.GFAlarm) : null,
                new XElement("GFQTType", settings.GFQTType),
                new XElement("GFQTPickup", settings.GFQTPickup),
                new XElement("QTInstPickup", settings.QTInstPickup),
                new XElement("InstantEnabled", settings.InstantEnabled),
                new XElement("InstantPickup", settings.InstantPickup),
                new XElement("NOLEnabled", settings.NOLEnabled),
                new XElement("NOLPickup", settings.NOLPickup),
                new XElement("NOLDelay", settings.NOLDelay),
                new XElement("NOLThermMem", settings.NOLThermMem),
                rev >= REL_4_VERSION ? new XElement("NeutralProtPercent", settings.NeutralProtPercent) : null,

                new XElement("UVTripEnabled", settings.UVTripEnabled),
                new XElement("UVPickup", settings.UVPickup),
                new XElement("UVDelay", settings.UVDelay),
                rev >= REL_2_VERSION ? new XElement("UVPickupAlarm", settings.UVPickupAlarm) : null,
                rev >= REL_2_VERSION ? new XElement("UVDelayAlarm", settings.UVDelayAlarm) : null,
                new XElement("OVTripEnabled", settings.OVTripEnabled),
                new XElement("OVPickup", settings.OVPickup),
                new XElement("OVDelay", settings.OVDelay),
                rev >= REL_2_VERSION ? new XElement("OVPickupAlarm", settings.OVPickupAlarm) : null,
                rev >= REL_2_VERSION ? new XElement("OVDelayAlarm", settings.OVDelayAlarm) : null,
                rev >= REL_2_VERSION ? new XElement("PhaseLossEnabled", settings.PLEnabled) : null,
                rev >= REL_2_VERSION ? new XElement("PhaseLossDelay", settings.PLDelay) : null,
                rev >= REL_4_1_VERSION ? new XElement("PhaseLossAlarmEnabled", settings.PLAlarmEnabled) : null,
                rev >= REL_2_VERSION ? new XElement("NegSeqOV", settings.PLPickup) : null,
                rev >= REL_2_VERSION ? new XElement("SystemRotation", settings.SysRot) : null,
                rev >= REL_4_VERSION ? new XElement("RPMode", settings.RPMode) : null,
                rev >= REL_4_VERSION ? new XElement("RPPickup", settings.RPPickup) : null,
                rev >= REL_4_VERSION ? new XElement("RPDelay", settings.RPDelay) : null,

                new XElement("SBThreshold", settings.SBThreshold),
                new XElement("ForcedTripEn", settings.ForcedTripEn),
                new XElement("RemoteEnabled", settings.RemoteEnabled),
                rev >= REL_4_1_VERSION ? new XElement("CurrentAlarm", settings.CurrentAlarm) : null,
                rev >= REL_4_VERSION ? new XElement("QTCtrlEnabled", settings.ModbusQTEnabled) : null,
                rev >= REL_3_VERSION ? new XElement("ProgRelay", settings.ProgRelay) : null,
                rev >= REL_3_VERSION ? new XElement("ZoneBlockST", (((settings.ZoneBlock & (1 << 0)) != 0) ? 0x01 : 0x00)) : null,
                rev >= REL_3_VERSION ? new XElement("ZoneBlockInst", (((settings.ZoneBlock & (1 << 1)) != 0) ? 0x01 : 0x00)) : null,
                rev >= REL_3_VERSION ? new XElement("ZoneBlockGF", (((settings.ZoneBlock & (1 << 2)) != 0) ? 0x01 : 0x00)) : null,
                rev >= REL_4_VERSION ? new XElement("UBMode", settings.UBMode) : null,
                rev >= REL_4_VERSION ? new XElement("UBPickup", settings.UBPickup) : null,
                rev >= REL_4_VERSION ? new XElement("UBDelay", settings.UBDelay) : null,
                isNW ? new XElement("CTOpenAlarmEnabled", settings.OpenCircuitCT) : null,
                isNW ? new XElement("ShuntCloseEnabled", settings.ShuntCloseEnabled) : null,
                isNW ? new XElement("ProgRelay2", settings.ProgRelay2) : null,
                isNW ? new XElement("ZoneBlockST2", (((settings.ZoneBlock2 & (1 << 0)) != 0) ? 0x01 : 0x00)) : null,
                isNW ? new XElement("ZoneBlockInst2", (((settings.ZoneBlock2 & (1 << 1)) != 0) ? 0x01 : 0x00)) : null,
                isNW ? new XElement("ZoneBlockGF2", (((settings.ZoneBlock2 & (1 << 2)) != 0) ? 0x01 : 0x00)) : null

            );
        }
        /// <summary>
        /// Unlike the static savers, this one adds to the element it is handed instead of looking a
        /// section up in the document. It writes one or two 0/1 elements per alarm descriptor.
        /// </summary>
        private void SaveAlarmSettings(XElement devSettings, UserSettings settings, SwVer rev)
        {
            foreach (AlarmDescriptor ad in GetAlarmDescriptors(settings))
            {
                // Descriptors with RelayBit 0 have no relay flag, so neither of their tags is
                // written.
                if(ad.RelayBit != 0)
                {
                    // Tests the descriptor's bit in RelayAlarms. For example, RelayAlarms 6 with
                    // RelayBit 2 writes 1, while RelayBit 1 writes 0.
                    devSettings.Add(new XElement(ad.Tag1, (settings.DevSettings.RelayAlarms & ad.RelayBit) != 0 ? 0x01 : 0x00));
                    // NW units also get Tag2, filled from the same bit in RelayAlarms2.
                    if( FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
                        devSettings.Add(new XElement(ad.Tag2, (settings.DevSettings.RelayAlarms2 & ad.RelayBit) != 0 ? 0x01 : 0x00));
                }
            }
        }
        /// <summary>
        /// Personality flags have no revision or unit checks, so all ten are written for any
        /// revision.
        /// </summary>
        public static void SavePersonality(XDocument doc, Personality pers, SwVer rev)
        {
            doc.Root.Element("Personality").Add
            (
                new XElement("LTOFFEnabled", pers.LTOFFEnabled),
                new XElement("LTPickup120", pers.LTpickup120),
                new XElement("LTDelay50", pers.LTdelay50),

                new XElement("InstOverride", pers.InstOverride),
                new XElement("InstClose", pers.InstClose),
                new XElement("InstBlock", pers.InstBlock),
                new XElement("ZoneSelect", pers.ZoneSelect),
                new XElement("OnlyGF", pers.OnlyGF),
                new XElement("BackfedVDM", pers.BackfedVDM),

                new XElement("Board533", pers.Board533)
            );
        }
        /// <summary>
        /// All five Modbus serial fields are written unconditionally, in this order.
        /// </summary>
        public static void SaveModbusSettings(XDocument doc, RS485Configuration modbus, SwVer rev )
        {
            doc.Root.Element("ModbusSettings").Add
            (
                new XElement("ModbusEnabled",modbus.Enabled),
                new XElement("RS485Addr",modbus.RS485Addr),
                new XElement("RS485BaudRate",modbus.RS485BaudRate),
                new XElement("RS485Parity",modbus.RS485Parity),
                new XElement("ModbusReplyDelay", modbus.ReplyDelay)
            );
        }
        public static void SaveServiceInfo(XDocument doc, ServiceInfo service, SwVer rev )
        {
            // The date is packed into one integer as year << 16, month << 8 and day; month and day
            // each fit in 8 bits. For example, year 100, month 3, day 7 gives 6553600 + 768 + 7 =
            // 6554375. The text fields are fixed-size byte arrays decoded as ASCII, and trailing
            // NUL padding is trimmed.
            doc.Root.Element("ServiceInfo").Add
            (
                new XElement("ServiceDate", (service.ServiceDate.Year << 16) + (service.ServiceDate.Month << 8) + service.ServiceDate.Day ),
                new XElement("ServiceCompany", Encoding.ASCII.GetString(service.ServiceText.CompanyName, 0, service.ServiceText.CompanyName.Length).TrimEnd('\0')),
                new XElement("ServiceContact", Encoding.ASCII.GetString(service.ServiceText.ContactInfo, 0, service.ServiceText.ContactInfo.Length).TrimEnd('\0'))
            );
        }
        public static void SaveNetworkSettings(XDocument doc, NetworkConfig network, SwVer rev )
        {
        }
        /// <summary>
        /// The hash covers the document text with Windows line ends, as .NET writes it on Windows,
        /// so a file hashes alike on every platform.
        /// </summary>
        private static string HashText(XDocument doc)
        {
            // Collapsing to "\n" first keeps existing CRLF pairs from becoming "\r\r\n". For
            // example, "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
            return doc.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
        /// <summary>
        /// The digest covers the Hash element with whatever value it holds now. CheckHash hashes
        /// with that element set to empty, so Hash must be empty here and every section must
        /// already be filled. The unit name must match the root, otherwise Element returns null and
        /// the assignment throws.
        /// </summary>
        public static void AddHash(XDocument doc, string unit)
        {
            // compute hash
            byte[] docBytes = Encoding.UTF8.GetBytes(HashText(doc));
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            // SHA-1 yields 20 bytes, which Base64 encodes as 28 characters.
            byte[] hash = sha1.ComputeHash(docBytes);
            // save hash
            doc.Element(unit).Element("Hash").Value = Convert.ToBase64String(hash);
        }
        // Check the hash
        public static void CheckHash(XDocument doc, string name)
        {
            // The name must match the root element. A missing root throws a NullReferenceException
            // here, before the explicit check below.
            XElement hashElem = doc.Element(name).Element("Hash");
            if (hashElem == null) { throw new Exception("Invalid File (Missing Element)"); }
            string savedHash = hashElem.Value;
            // Clearing the stored value reproduces the document exactly as AddHash hashed it. The
            // element stays empty after this method returns or throws, so the caller's document no
            // longer carries the hash.
            hashElem.Value = "";
            byte[] docBytes = Encoding.UTF8.GetBytes(HashText(doc));
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] hash = sha1.ComputeHash(docBytes);
            // An exact string comparison of the two Base64 digests, so any change to the text
            // outside the Hash value, including whitespace, fails the check.
            if( savedHash != Convert.ToBase64String(hash)) { throw new Exception("The File Has Been Altered!"); }
        }
    }
}

/*
 * Adds a Wi-Fi profile with SSID IXTEDEX_HIDDEN to the adapter profiles stored under
 * Comm\SDCCF10G1\Parms\Configs in the local-machine registry. It reads the profile count and scans
 * the existing ConfigNN subkeys for that SSID. Only when none matches does it raise the count,
 * make the new slot active and write a new subkey with fixed values.
 */
using System;
using Microsoft.Win32;
using System.Linq;

namespace Ixtedex.Mobile.App.Model.Utils.Device
{
    public static class WifiUtils
    {
        /// <summary>
        /// Returns true if the IXTEDEX_HIDDEN profile already exists or was added, false on any
        /// failure, including a missing key or value.
        /// </summary>
        public static bool AddIxtedexWifi()
        {
            //HKEY_LOCAL_MACHINE/Comm/SDCCF10G1/Parms/Configs/NumConfigs :2	 
            //HKEY_LOCAL_MACHINE/Comm/SDCCF10G1/Parms/Configs/ActiveConfig : current config
            //HKEY_LOCAL_MACHINE/Comm/SDCCF10G1/Parms/Configs/ConfigX : IXTEDEX_HIDDEN


            string location = @"Comm\SDCCF10G1\Parms\Configs";
            try
            {
                // A missing key leaves key null, and a missing value makes GetValue return null,
                // so the next call throws and the catch returns false.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(location, true);

                int numconfig = int.Parse(key.GetValue("NumConfigs").ToString());
                key.Close();

                // numconfig now names the slot for the new profile: with NumConfigs 2 it becomes
                // 3, the loop checks Config01 and Config02, and the new profile goes into
                // Config03.
                numconfig++;

                //on verifie que la config n existe pas
                bool exist = false;
                for (int i = 1; i < numconfig; i++)
                {
                    // Subkey names use two digits, so 1 becomes Config01; a profile with no SSID
                    // value throws, which makes the method return false.
                    location = @"Comm\SDCCF10G1\Parms\Configs\Config" + i.ToString("00");
                    key = Registry.LocalMachine.OpenSubKey(location);
                    exist = key.GetValue("SSID").ToString() == "IXTEDEX_HIDDEN";
                    key.Close();
                    if (exist)
                        break;
                }

                // An existing profile is left untouched, and so is the choice of active profile.
                if (exist) //si elle existe on peut sortie
                    return true;

                //mise a jour des configs
                location = @"Comm\SDCCF10G1\Parms\Configs";

                key = Registry.LocalMachine.OpenSubKey(location, true);

                key.SetValue("NumConfigs", numconfig);
                // The count and the active index are written before the subkey is created, so a
                // failure in a later step still leaves both updated.
                key.SetValue("ActiveConfig", numconfig);

                key.Flush();
                key.Close();

                //creation de la nouvelle config wifi
                location = @"Comm\SDCCF10G1\Parms\Configs";

                RegistryKey configsKey = Registry.LocalMachine.OpenSubKey(location, true);

                // CreateSubKey returns the new ConfigNN key, which stays open for the value writes
                // below after its parent is closed.
                key = configsKey.CreateSubKey("Config" + numconfig.ToString("00"));
                configsKey.Close();


                //on configure la connection	
                string hexSave4 = "00,00,00,00";
                // Splits the comma list and parses each part as base 16, giving one byte per part,
                // stored as a binary value.
                byte[] dataSave4 = hexSave4.Split(',').Select(x => Convert.ToByte(x, 16)).ToArray();
                key.SetValue("Save4", dataSave4, RegistryValueKind.Binary);


                string hexSave3 = "00,00,00,00";
                byte[] dataSave3 = hexSave3.Split(',').Select(x => Convert.ToByte(x, 16)).ToArray();
                key.SetValue("Save3", dataSave3, RegistryValueKind.Binary);


                string hexSave2 = "00,00,00,00";
                byte[] dataSave2 = hexSave2.Split(',').Select(x => Convert.ToByte(x, 16)).ToArray();
                key.SetValue("Save2", dataSave2, RegistryValueKind.Binary);

                string hexSave1 = "00,00,00,00";
                byte[] dataSave1 = hexSave1.Split(',').Select(x => Convert.ToByte(x, 16)).ToArray();
                key.SetValue("Save1", dataSave1, RegistryValueKind.Binary);

                key.SetValue("ClientName", "");
                // SSID and ConfigName hold the name the loop above matches on, so a second call
                // finds this profile and returns true without writing anything.
                key.SetValue("SSID", "IXTEDEX_HIDDEN");
                key.SetValue("ConfigName", "IXTEDEX_HIDDEN");
                key.SetValue("RadioMode", 0x000A, RegistryValueKind.DWord);
                key.SetValue("BitRate", 0x0000, RegistryValueKind.DWord);
                key.SetValue("WEPType", 0x0005, RegistryValueKind.DWord);
                key.SetValue("PowerSave", 0x0002, RegistryValueKind.DWord);
                key.SetValue("EAPType", 0x00000, RegistryValueKind.DWord);
                key.SetValue("AuthType", 0x00000, RegistryValueKind.DWord);
                key.SetValue("TxPower", 0x00000, RegistryValueKind.DWord);


                key.Flush();
                key.Close();

            }
            catch (Exception)
            {
                // Every exception ends here, so the caller learns only that the profile was
                // neither found nor added.
                return false;
            }


            return true;
        }
    }
}

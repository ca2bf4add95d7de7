/*
 * Applies a device policy string to Windows by editing registry values for floppy, CD/DVD, USB
 * storage, autorun and new-hardware notification, and first backs up each touched key to a hive
 * file so that a failed run can be rolled back. reflectDeviceControl splits the dot-separated
 * string and picks reflectXP or reflectVista by OS version. Each of those handles fields 2 to 8 in
 * a fixed order and stops at the first failed command. Registry writes go through regAdd or call
 * exportReg directly, so the static backupList and strWork, which are reset on each run, record
 * the first save of each key. On failure importReg restores those hives; on success the settings
 * file stores fields 0 and 1, and a reboot prompt follows if they changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Dao;
using FenreTix.Forms;
using FenreTix.Wao;

namespace FenreTix.Logic
{
    /// <summary>
    /// デバイス制御
    /// </summary>
    class DeviceLogic
    {
        /// <summary></summary>
        private static SortedDictionary<string, string> backupList;

        /// <summary></summary>
        private static String strWork;

        /// <summary></summary>
        const string HKLM_FLPYDISK = "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\Flpydisk";

        /// <summary></summary>
        const string HKLM_CDROM = "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\cdrom";

        /// <summary></summary>
        const string HKLM_USBSTOR = "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\Usbstor";

        /// <summary></summary>
        const string HKLM_EXPLORER = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\policies\\Explorer";

        /// <summary></summary>
        const string HKLM_STORAGE_DEVICE_POLICIES = "HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Control\\StorageDevicePolicies";

        /// <summary></summary>
        const string HKLM_SETTINGS = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\DeviceInstall\\Settings";

        /// <summary></summary>
        const string HKLM_RESTRICTIONS = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\DeviceInstall\\Restrictions";

        /// <summary></summary>
        const string GUID_FLPYDISK = "{4d36e980-e325-11ce-bfc1-08002be10318}";

        /// <summary></summary>
        const string GUID_CDROM = "{4d36e965-e325-11ce-bfc1-08002be10318}";

        /// <summary></summary>
        const string GUID_USB = "{36fc9e60-c465-11cf-8056-444553540000}";

        /// <summary></summary>
        public static bool blnIsReboot = false;

        /// <summary></summary>
        public static bool blnIsRebootConfirm = false;
        
        /// <summary>
        /// デバイス制御を反映する
        /// </summary>
        /// <param name="strDeviceSetting">接続したデバイス設定</param>
        public static void reflectDeviceControl(string strDeviceSetting)
        {
            //Admin権限がない場合は終了
            if (!MainForm.isWindowsAdmin)
            {
                return;
            }

            // A null or empty setting returns before the work folder is created, and no monitoring
            // report is sent.
            if (string.IsNullOrEmpty(strDeviceSetting))
            {
                return;
            }
            // backupList and strWork are static and rebuilt here on each call; exportReg and
            // importReg depend on both being set first, so those helpers only work inside this
            // method's run.
            backupList = new SortedDictionary<string, string>();
            // The deviceWork folder under the install path holds this run's .hiv backups and is
            // removed in the finally below.
            strWork = RegistryManager.getInstallPath() + "deviceWork" + "\\";
            if (!Directory.Exists(strWork))
            {
                Directory.CreateDirectory(strWork);
            }
            try
            {
                // Field layout used below: 0 device ID, 1 update date, 2 floppy, 3 CD/DVD, 4 CD
                // burning, 5 CD autorun, 6 USB storage, 7 USB write protect, 8 USB autorun. Fields
                // 2 to 8 are compared with "0", which allows the feature; any other value blocks
                // it. With fewer than nine fields, indexing throws IndexOutOfRangeException, which
                // escapes after the finally has run.
                string[] strSettings = strDeviceSetting.Split('.');
                bool blIsSuccess;
                // Windows XP blocks device classes by changing the ACLs of inf files through
                // cacls; every other version reported by checkOS uses DenyDeviceClasses policy
                // entries.
                if (Utility.checkOS() == (int)EnumConst.OSVersion.WindowsXP)
                {
                    blIsSuccess = reflectXP(strSettings);
                }
                else
                {
                    blIsSuccess = reflectVista(strSettings);
                }
                // On failure, every key saved so far is restored from its hive before the report
                // is sent; the report's last argument is "2" here and "1" on success.
                if (!blIsSuccess)
                {
                    importReg();
                    new MonitoringWao().monitoring("0", null, "2");
                }
                else
                {
                    //現在の設定と更新がかかった場合は、次回起動時に設定を反映する
                    SettingsEntity settings = SettingsDao.readSettings();
                    // A reboot is needed only when the device ID or update date differs from the
                    // stored one. Example: stored ID 5 with date D and incoming 5 with date D
                    // write the registry again but give no prompt.
                    bool blNeedReboot = settings.DeviceID != strSettings[0] || settings.DeviceUpdateDate != strSettings[1];
                    settings.DeviceID = strSettings[0];
                    settings.DeviceUpdateDate = strSettings[1];
                    SettingsDao.writeSettings(settings);

                    new MonitoringWao().monitoring("0", null, "1");

                    if (blNeedReboot)
                    {
                        //再起動確認
                        reboot();
                    }
                }
            }
            finally
            {
                // Deleting the work folder is best-effort; any exception is swallowed so that it
                // cannot replace the result, or an exception, from the try.
                try
                {
                    Directory.Delete(strWork, true);
                }
                catch (Exception)
                {
                }
            }
        }
        
        /// <summary>
        /// xp対応端末用
        /// </summary>
        /// <param name="strArraySetting"></param>
        /// <returns></returns>
        private static bool reflectXP(string[] strArraySetting)
        {
            //フロッピー
            if (strArraySetting[2] == "0")
            {
                // Each device follows the same pattern: the service start value is set to 3
                // (demand start) when allowed or 4 (disabled) when blocked, and then cacls changes
                // the Everyone entry on the class's inf and pnf files. A failed step returns false
                // at once, so later devices are left as they were and the caller rolls back.
                if (!regAdd(@"""" + HKLM_FLPYDISK + @""" /v start /t REG_DWORD /d 0x3 /f", HKLM_FLPYDISK, "Flpydisk.hiv"))
                {
                    return false;
                }
                // With /E, option R revokes the Everyone entry and option D adds a deny entry for
                // Everyone.
                if (!cacls("flpydisk", "R"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_FLPYDISK + @""" /v start /t REG_DWORD /d 0x4 /f", HKLM_FLPYDISK, "Flpydisk.hiv"))
                {
                    return false;
                }
                if (!cacls("flpydisk", "D"))
                {
                    return false;
                }
            }

            //CD/DVD
            if (strArraySetting[3] == "0")
            {
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v start /t REG_DWORD /d 0x3 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
                if (!cacls("cdrom", "R"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v start /t REG_DWORD /d 0x4 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
                if (!cacls("cdrom", "D"))
                {
                    return false;
                }
            }

            //CD/DVD書き込み
            if (strArraySetting[4] == "0")
            {
                // NoCDBurning 0 leaves Explorer's CD burning enabled; 1 turns it off.
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoCDBurning /t REG_DWORD /d 0x0 /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoCDBurning /t REG_DWORD /d 0x1 /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }

            //自動実行
            if (strArraySetting[5] == "0")
            {
                // Field 5 sets only the CD-ROM digit (index 2 of the 8-digit mask) of
                // NoDriveTypeAutoRun and keeps the others. The cdrom service AutoRun value is set
                // to the opposite: 1 when autorun is allowed and 0 when it is blocked.
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(2, "0") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v AutoRun /t REG_DWORD /d 0x1 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(2, "1") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v AutoRun /t REG_DWORD /d 0x0 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
            }

            //USB
            if (strArraySetting[6] == "0")
            {
                // USB storage follows the floppy and CD/DVD pattern: start value 3 or 4, then
                // cacls on the Usbstor inf and pnf files.
                if (!regAdd(@"""" + HKLM_USBSTOR + @""" /v start /t REG_DWORD /d 0x3 /f", HKLM_USBSTOR, "Usbstor.hiv"))
                {
                    return false;
                }
                if (!cacls("Usbstor", "R"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_USBSTOR + @""" /v start /t REG_DWORD /d 0x4 /f", HKLM_USBSTOR, "Usbstor.hiv"))
                {
                    return false;
                }
                if (!cacls("Usbstor", "D"))
                {
                    return false;
                }
            }

            //USB書き込み禁止
            if (strArraySetting[7] == "0")
            {
                // WriteProtect under StorageDevicePolicies: 1 makes USB storage read-only and 0
                // leaves it writable.
                if (!regAdd(@"""" + HKLM_STORAGE_DEVICE_POLICIES + @""" /v WriteProtect /t REG_DWORD /d 0x0 /f", HKLM_STORAGE_DEVICE_POLICIES,
                    "StrageDevicePolicies.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_STORAGE_DEVICE_POLICIES + @""" /v WriteProtect /t REG_DWORD /d 0x1 /f", HKLM_STORAGE_DEVICE_POLICIES,
                    "StrageDevicePolicies.hiv"))
                {
                    return false;
                }    
            }

            //USB自動実行
            if (strArraySetting[8] == "0")
            {
                // Field 8 sets index 5 of the same mask, the removable-drive digit. The mask is
                // read again from the registry on this call, so the CD-ROM digit written just
                // before is carried over.
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(5, "0") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(5, "1") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }

            //接続デバイス通知
            if (strArraySetting[2] == "0" && strArraySetting[3] == "0" &&
                strArraySetting[6] == "0")
            {
                // New-hardware popups stay enabled (SuppressNewHWUI 0) only when floppy, CD/DVD
                // and USB are all allowed; blocking any one of them suppresses the popups.
                if (!regAdd(@"""" + HKLM_SETTINGS + @""" /v SuppressNewHWUI /t REG_DWORD /d 0x0 /f", HKLM_SETTINGS, "Settings.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_SETTINGS + @""" /v SuppressNewHWUI /t REG_DWORD /d 0x1 /f", HKLM_SETTINGS, "Settings.hiv"))
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Vista用
        /// </summary>
        /// <param name="strArraySetting"></param>
        /// <returns></returns>
        private static bool reflectVista(string[] strArraySetting)
        {
            //フロッピー
            if (strArraySetting[2] == "0")
            {
                // Same order as the XP path, but a blocked class is enforced by listing its setup
                // class GUID under DenyDeviceClasses instead of changing inf file ACLs.
                if (!regAdd(@"""" + HKLM_FLPYDISK + @""" /v start /t REG_DWORD /d 0x3 /f", HKLM_FLPYDISK, "Flpydisk.hiv"))
                {
                    return false;
                }
                // Allowing removes the GUID from the deny list if it is present; blocking adds it
                // there instead.
                if (!removeDenyDeviceClasses(GUID_FLPYDISK))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_FLPYDISK + @""" /v start /t REG_DWORD /d 0x4 /f", HKLM_FLPYDISK, "Flpydisk.hiv"))
                {
                    return false;
                }
                if (!addDenyDeviceClasses(GUID_FLPYDISK))
                {
                    return false;
                }
            }

            //CD/DVD
            if (strArraySetting[3] == "0")
            {
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v start /t REG_DWORD /d 0x3 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
                if (!removeDenyDeviceClasses(GUID_CDROM))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v start /t REG_DWORD /d 0x4 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
                if (!addDenyDeviceClasses(GUID_CDROM))
                {
                    return false;
                }
            }

            //CD/DVD書き込み
            if (strArraySetting[4] == "0")
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoCDBurning /t REG_DWORD /d 0x0 /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoCDBurning /t REG_DWORD /d 0x1 /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }

            //自動実行
            if (strArraySetting[5] == "0")
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(2, "0") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v AutoRun /t REG_DWORD /d 0x1 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(2, "1") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
                if (!regAdd(@"""" + HKLM_CDROM + @""" /v AutoRun /t REG_DWORD /d 0x0 /f", HKLM_CDROM, "Cdrom.hiv"))
                {
                    return false;
                }
            }

            //USB
            if (strArraySetting[6] == "0")
            {
                if (!regAdd(@"""" + HKLM_USBSTOR + @""" /v start /t REG_DWORD /d 0x3 /f", HKLM_USBSTOR, "Usbstor.hiv"))
                {
                    return false;
                }
                if (!removeDenyDeviceClasses(GUID_USB))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_USBSTOR + @""" /v start /t REG_DWORD /d 0x4 /f", HKLM_USBSTOR, "Usbstor.hiv"))
                {
                    return false;
                }
                if (!addDenyDeviceClasses(GUID_USB))
                {
                    return false;
                }
            }

            //USB書き込み禁止
            if (strArraySetting[7] == "0")
            {
                if (!regAdd(@"""" + HKLM_STORAGE_DEVICE_POLICIES + @""" /v WriteProtect /t REG_DWORD /d 0x0 /f", HKLM_STORAGE_DEVICE_POLICIES,
                    "StrageDevicePolicies.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_STORAGE_DEVICE_POLICIES + @""" /v WriteProtect /t REG_DWORD /d 0x1 /f", HKLM_STORAGE_DEVICE_POLICIES,
                    "StrageDevicePolicies.hiv"))
                {
                    return false;
                }
            }

            //USB自動実行
            if (strArraySetting[8] == "0")
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(5, "0") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_EXPLORER + @""" /v NoDriveTypeAutoRun /t REG_DWORD /d " + getReplacedNoDriveTypeAutoRun(5, "1") + @" /f", HKLM_EXPLORER, "Explorer.hiv"))
                {
                    return false;
                }
            }

            //接続デバイス通知
            if (strArraySetting[2] == "0" && strArraySetting[3] == "0" &&
                strArraySetting[6] == "0")
            {
                if (!regAdd(@"""" + HKLM_SETTINGS + @""" /v SuppressNewHWUI /t REG_DWORD /d 0x0 /f", HKLM_SETTINGS, "Settings.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_SETTINGS + @""" /v SuppressNewHWUI /t REG_DWORD /d 0x1 /f", HKLM_SETTINGS, "Settings.hiv"))
                {
                    return false;
                }
            }

            //window update用
            if (strArraySetting[2] == "0" && strArraySetting[3] == "0" &&
                strArraySetting[6] == "0")
            {
                // Vista-only step: the DenyDeviceClasses DWORD switches the listed-class policy
                // on, and it is set to 1 whenever floppy, CD/DVD or USB is blocked, matching the
                // notification rule above.
                if (!regAdd(@"""" + HKLM_RESTRICTIONS + @""" /v DenyDeviceClasses /t REG_DWORD /d 0x0 /f", HKLM_RESTRICTIONS, "Restrictions.hiv"))
                {
                    return false;
                }
            }
            else
            {
                if (!regAdd(@"""" + HKLM_RESTRICTIONS + @""" /v DenyDeviceClasses /t REG_DWORD /d 0x1 /f", HKLM_RESTRICTIONS, "Restrictions.hiv"))
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// レジストリのバックアップを取る
        /// </summary>
        /// <param name="strRegPath"></param>
        /// <param name="strBackupFile"></param>
        private static void exportReg(string strRegPath, string strBackupFile)
        {
            // Only the first save of a hive file in a run is kept, so importReg brings back the
            // state from before this run's first change to that key. Each key is always passed
            // with the same file name, so this check also keeps Add below from receiving a
            // duplicate key.
            if (File.Exists(strWork + strBackupFile))
            {
                return;
            }
            // reg save writes the key to a hive file. Only a zero exit code records the key in
            // backupList, so a key that failed to save is not restored.
            if (Utility.executeCommand("reg save " + strRegPath + " \"" + strWork + strBackupFile + "\"") == 0)
            {
                backupList.Add(strRegPath, strBackupFile);
            }
        }
     
        /// <summary>
        /// レジストリを元に戻す
        /// </summary>
        private static void importReg()
        {
            // Keys are restored in sorted path order, and the result of each restore is not
            // checked.
            foreach (string strRegPath in backupList.Keys)
            {
                Utility.executeCommand("reg restore " + strRegPath + " \"" + strWork + backupList[strRegPath] + " \"");
            }
        }
     
        /// <summary>
        /// 追加処理を行う
        /// </summary>
        /// <param name="strCommand"></param>
        /// <param name="strRegPath"></param>
        /// <param name="strBackupFile"></param>
        /// <returns></returns>
        private static bool regAdd(string strCommand, string strRegPath, string strBackupFile)
        {
            // Backing up before writing is what lets importReg undo this change if a later step
            // fails.
            exportReg(strRegPath, strBackupFile);

            // strCommand carries the quoted key and the /v, /t, /d and /f arguments; success means
            // a zero exit code.
            return Utility.executeCommand("reg add " + strCommand) == 0;
        }
     
        /// <summary>
        /// CACLS処理を行う
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="strOption"></param>
        /// <returns></returns>
        private static bool cacls(string strFileName, string strOption)
        {
            // Both the .inf and the .pnf file of the class must be edited successfully; /E edits
            // the existing ACL instead of replacing it.
            if (Utility.executeCommand("cacls %SystemRoot%\\inf\\" + strFileName + ".inf /E /" + strOption + " everyone") != 0)
            {
                return false;
            }
            if (Utility.executeCommand("cacls %SystemRoot%\\inf\\" + strFileName + ".pnf /E /" + strOption + " everyone") != 0)
            {
                return false;
            }
            return true;
        }
     
        /// <summary>
        /// 自動実行制御部分を指定インデックスから置換えて返します
        /// </summary>
        /// <param name="intIndex"></param>
        /// <param name="strReplace"></param>
        /// <returns></returns>
        /// <remarks>//＜重要＞
        /// 自動実行制御は、ビットマスク形式
        /// intIndexの値が
        /// 5:リムーバブルデバイス
        /// 2:CDROM
        ///
        /// strRelaceの値が
        /// 1:自動実行無効
        /// 0:自動実行有効
        /// </remarks>
        private static string getReplacedNoDriveTypeAutoRun(int intIndex, string strReplace)
        {
            // The current value is read from the registry on every call, so successive calls build
            // on each other's writes; int.Parse expects the value as a decimal string.
            string strBefore = RegistryManager.getRegistryHklmKeyValue("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\policies\\Explorer", "NoDriveTypeAutoRun");
            if (string.IsNullOrEmpty(strBefore))
            {
                // 145 is used when the value is missing or empty.
                strBefore = "145"; // 0x91
            }
            //2進数にして後ろを8桁にする
            string strBase2 = Convert.ToString(int.Parse(strBefore), 2).PadLeft(8, '0');

            // The result is returned as a decimal string, which reg add /d accepts for a
            // REG_DWORD.
            return Convert.ToUInt32(replace(strBase2, intIndex, strReplace), 2).ToString();
        }

        /// <summary>
        /// 自動実行制御部分を指定インデックスから置換えて返します
        /// </summary>
        /// <param name="strOriginal"></param>
        /// <param name="intIndex"></param>
        /// <param name="strReplace"></param>
        /// <returns></returns>
        private static string replace(string strOriginal, int intIndex, string strReplace)
        {
            // Fixed at 8 slots, counted from the leftmost digit, so index i is bit 7 - i; input
            // longer than 8 characters throws IndexOutOfRangeException in the loop.
            string[] arrOriginal = new string[8];
            int i = 0;
            string strRet;

            //区切って配列に格納
            foreach (char c in strOriginal)
            {
                arrOriginal[i] = "" + c;
                i++;
            }

            // 指定インデックスに置換え文字列を割り当て
            arrOriginal[intIndex] = strReplace;

            strRet = "";

            //連結
            foreach (string strEach in arrOriginal)
            {
                strRet += strEach;
            }
            return strRet;
        }

        /// <summary>
        /// レジストリの登録を削除する
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        private static bool removeDenyDeviceClasses(string strGUID)
        {
            // The result is used here as a map from value name to GUID string for the entries of
            // the DenyDeviceClasses list.
            SortedDictionary<string, string> sdKeyValues =
                RegistryManager.getHKLMSubKeys("SOFTWARE\\Policies\\Microsoft\\Windows\\DeviceInstall\\Restrictions\\DenyDeviceClasses");

            // Nothing to remove returns true, with no backup and no command.
            if (!sdKeyValues.ContainsValue(strGUID))
            {
                return true;
            }

            string strKey = "";
            // Only the first value name holding the GUID is picked and deleted.
            foreach (string eachKey in sdKeyValues.Keys)
            {
                if (sdKeyValues[eachKey] == strGUID)
                {
                    strKey = eachKey;
                    break;
                }
            }
            // The Restrictions key is saved before the delete so that a failure later in the run
            // can bring the entry back.
            exportReg(HKLM_RESTRICTIONS, "Restrictions.hiv");
            return Utility.executeCommand("reg delete \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows\\DeviceInstall\\Restrictions\\DenyDeviceClasses\" /v " + strKey + " /f") == 0;
        }

        /// <summary>
        /// レジストリに登録を追加する
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        private static bool addDenyDeviceClasses(string strGUID)
        {
            SortedDictionary<string, string> sdKeyValues =
                RegistryManager.getHKLMSubKeys("SOFTWARE\\Policies\\Microsoft\\Windows\\DeviceInstall\\Restrictions\\DenyDeviceClasses");

            // A GUID that is already listed returns true without a write.
            if (sdKeyValues.ContainsValue(strGUID))
            {
                return true;
            }

            // Finds the lowest unused numeric value name, starting at 1; e.g. existing names 1, 2
            // and 4 give 3.
            int intIndex = 1;
            while (true)
            {
                if (!sdKeyValues.ContainsKey(intIndex.ToString()))
                {
                    break;
                }
                intIndex++;
            }
            // Written through regAdd, so the Restrictions key is backed up before the new entry is
            // added.
            return regAdd(@"""HKEY_LOCAL_MACHINE\SOFTWARE\Policies\Microsoft\Windows\DeviceInstall\Restrictions\DenyDeviceClasses"" /v " + intIndex + " /t REG_SZ /d " + strGUID + " /f", HKLM_RESTRICTIONS, "Restrictions.hiv");
        }
       
        /// <summary>
        /// ＰＣを再起動する
        /// </summary>
        public static void reboot()
        {
            // Defaults to No, so a call made while another prompt is open takes the not-now path.
            DialogResult rebootDialog = DialogResult.No;
            
            // blnIsRebootConfirm is set for as long as the modal dialog is open and stops a second
            // prompt from stacking on top of it.
            if (!blnIsRebootConfirm)
            {
                blnIsRebootConfirm = true;
                rebootDialog =
                            MessageBox.Show(
                                "デバイス制御を設定しました。設定を反映するには再起動が必要です。再起動しますか？" + "\n" +
                                "\n" + "はい：今すぐ再起動" + "\n" +
                                "いいえ：1時間後再表示", "FenreTix3", MessageBoxButtons.YesNo);
                blnIsRebootConfirm = false;
            }

            if (rebootDialog == DialogResult.Yes)
            {
                // Restarts after a 5-second delay; /f closes running applications without asking.
                Utility.executeCommand("shutdown /r /t 5 /f");
            }
            else
            {
                //再起動を求める通知につき、再起動を求める通知(再起動しなくても良いということを求めるという状態のため逆)
                MainForm.rebootCount = 0;
                // Declining, or skipping because a prompt is already open, resets
                // MainForm.rebootCount and sets blnIsReboot; how those two values lead to a later
                // prompt is handled by MainForm.
                blnIsReboot = true;
            }
        }
    }
}

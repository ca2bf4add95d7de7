/*
 * Installs a downloaded CA certificate into the local machine's trusted root store and, when a
 * Java home is registered, into that Java runtime's cacerts keystore. addCertificate drives the
 * flow: addCer runs first and a -1 from it stops everything, then addJavaCer runs only if
 * RegistryManager returns a non-empty Java home. Both helpers use the same results: 0 when nothing
 * was done, 1 when the certificate was imported, and -1 when they stopped after showing an error
 * dialog. Both stage the downloaded bytes as a .cer file under the install path and delete it in a
 * finally once the import attempt ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using FenreTix.Common;
using FenreTix.Wao;

namespace FenreTix.Logic
{
    class CertificateLogic
    {
        /// <summary>
        /// Entry point. A -1 from either helper returns without a further dialog, because the
        /// helper has already shown its own error.
        /// </summary>
        public static void addCertificate()
        {
            //certが追加されたか
            int intCert = addCer(); //0:スルー 1:追加 -1:中止

            if (intCert == -1)
            {
                return;
            }

            //java_homeはあるか、java用証明書が追加されたか
            string strJavaHome = RegistryManager.getJavaHome();
            int intJava = 0;
            int intNostrom = 0;
            // Java import is attempted only when a Java home is found; otherwise intJava stays 0
            // and only the Windows result decides the message.
            if (!string.IsNullOrEmpty(strJavaHome))
            {
                intJava = addJavaCer(strJavaHome, "zenlario");
                if (intJava == -1)
                {
                    return;
                }
            }

            // Example: the root store already current (0) but the Java import done (1) still shows
            // the success dialog; 0 from both shows nothing.
            if (intCert == 1 || intJava == 1 || intNostrom == 1)
            {
                MessageBox.Show("証明書のインポートに成功しました。", "FenreTix3");
            }
        }

        /// <summary>
        /// 証明書を追加する
        /// </summary>
        /// <returns></returns>
        private static int addCer()
        {
            //証明書のインストールパスを取得
            string strInstallPath = RegistryManager.getInstallPath();
            // The install path is joined without a separator, so it must already end in one for
            // the .cer file to land inside that folder.
            string strCer = strInstallPath + "zenlario.cer";

            //ローカルコンピュータのルート証明機関を開く
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            // Opening the LocalMachine Root store for ReadWrite needs administrator rights; this
            // is outside any try, so a failure here throws to the caller.
            store.Open(OpenFlags.ReadWrite);

            //証明書を削除する
            X509Certificate2Collection fColl = store.Certificates.Find(X509FindType.FindByIssuerName, "zenlario", false);
            // The loop keeps the certificate with the latest effective date in targetCertificate
            // and removes the previously kept one whenever a newer one appears. Trace with dates
            // day 1, day 3, day 2 in that order: day 1 is kept, day 3 is newer so day 1 is removed
            // and day 3 kept, day 2 is not newer and stays in the store; the target ends as day 3.
            X509Certificate2 targetCertificate = null;
            DateTime lastUpDate = DateTime.MinValue;
            foreach (X509Certificate2 certificate in fColl)
            {
                // GetEffectiveDateString gives a local-time string in the current culture's
                // format, which DateTime.Parse reads back under that same culture.
                if (DateTime.Parse(certificate.GetEffectiveDateString()) > lastUpDate)
                {
                    lastUpDate = DateTime.Parse(certificate.GetEffectiveDateString());
                    if (targetCertificate != null)
                    {
                        store.Remove(targetCertificate);
                    }
                    targetCertificate = certificate;
                }
            }

            //証明書のダウンロードを行う
            byte[] cerData = new MonitoringWao().downloadCertificate("zenlario");
            if (cerData == null)
            {
                MessageBox.Show("証明書のダウンロードに失敗しました。", "エラー");
                return -1;
            }
            // FileMode.Create creates or truncates the staged file before the raw downloaded bytes
            // are written; any I/O exception is logged and ends with -1.
            try
            {
                //書き込みモードでファイルを開く
                FileStream fStream = new FileStream(strCer, FileMode.Create, FileAccess.Write);

                //ファイルを書き込む
                fStream.Write(cerData, 0, cerData.Length);

                //閉じる
                fStream.Close();
            }
            catch (Exception e)
            {
                // 出力エラー
                Logger.WriteLog(e.Message, e);
                MessageBox.Show("証明書のダウンロードに失敗しました。", "エラー");
                return -1;
            }

            if (!File.Exists(strCer))
            {
                MessageBox.Show("証明書のダウンロードに失敗しました。", "エラー");
                return -1;
            }

            try
            {
                //証明書をインポートしに行く
                X509Certificate2 certificate = new X509Certificate2(strCer);
                // fColl still holds every certificate found by issuer, so a non-zero count means
                // the loop has set targetCertificate to the newest one.
                if (fColl.Count > 0)
                {
                    // The download replaces the installed certificate only when its effective date
                    // is strictly later; an equal or earlier date returns 0, and the finally still
                    // deletes the staged file.
                    if (DateTime.Parse(certificate.GetEffectiveDateString()) > DateTime.Parse(targetCertificate.GetEffectiveDateString()))
                    {
                        store.Remove(targetCertificate);
                        store.Add(certificate);
                    }
                    else
                    {
                        // インストール済みの証明書が同じか新しい：スルー
                        return 0;
                    }
                }
                else
                {
                    store.Add(certificate);
                }
                //証明書ストアを閉じる
                store.Close();
            }
            catch (Exception e)
            {
                // 出力エラー
                Logger.WriteLog(e.Message, e);
                MessageBox.Show("証明書のインポートに失敗しました。", "エラー");
                return -1;
            }
            finally
            {
                // Runs on every exit from the try, including the return 0, so the staged .cer file
                // does not outlive the import attempt.
                File.Delete(strCer);//cerファイル削除
            }
            return 1;
        }

        /// <summary>
        /// javaに証明書を追加する
        /// </summary>
        /// <param name="strJavaHome"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        private static int addJavaCer(string strJavaHome, string strName)
        {
            string strKeyTool = strJavaHome + @"\bin\keytool.exe";

            string strInstallPath = RegistryManager.getInstallPath();

            // The staged file is named after the alias, e.g. alias X gives the install path
            // followed by X.cer.
            string strCer = strInstallPath + strName + ".cer";

            //証明書が入っているかチェック
            int intCheck = Utility.execute(strKeyTool, "-list -storepass changeit -alias " + strName + " -keystore \"" + strJavaHome + @"\lib\security\cacerts" + "\"", "");

            // Only a check result of exactly 1 goes on to download and import; every other value
            // returns 0 and leaves the keystore untouched. How that value maps to the outcome of
            // the listing is decided inside Utility.execute.
            if (intCheck != 1)
            {
                return 0;
            }

            //証明書のダウンロードを行う
            byte[] cerData = new MonitoringWao().downloadCertificate(strName);
            // A failed download aborts the whole run with -1, which makes addCertificate return
            // without a success message.
            if (cerData == null)
            {
                MessageBox.Show("証明書のダウンロードに失敗しました。", "エラー");
                return -1;
            }
            try
            {
                //書き込みモードでファイルを開く
                FileStream fStream = new FileStream(strCer, FileMode.Create, FileAccess.Write);

                //ファイルを書き込む
                fStream.Write(cerData, 0, cerData.Length);

                //閉じる
                fStream.Close();
            }
            catch (Exception e)
            {
                // 出力エラー
                Logger.WriteLog(e.Message, e);
                MessageBox.Show("証明書のダウンロードに失敗しました。", "エラー");
                return -1;
            }

            if (!File.Exists(strCer))
            {
                MessageBox.Show("証明書のダウンロードに失敗しました。", "エラー");
                return -1;
            }

            try
            {
                // Only an exception from Utility.execute gives -1 here; the command's returned
                // value is not read, so reaching the end returns 1.
                Utility.execute(strKeyTool, "-importcert -noprompt -storepass changeit -alias " + strName + " -file \"" + strCer + "\" -keystore \"" + strJavaHome + @"\lib\security\cacerts" + "\"", "");
            }
            catch (Exception e)
            {
                // 出力エラー
                Logger.WriteLog(e.Message, e);
                MessageBox.Show("証明書のインポートに失敗しました。", "エラー");
                return -1;
            }
            finally
            {
                // Deleted in the finally so the staged .cer file is removed whether the import
                // threw or not.
                File.Delete(strCer);//cerファイル削除
            }
            return 1;
        }
    }
}

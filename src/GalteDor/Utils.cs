using System;
using System.Diagnostics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;

#if IOS||MACCATALYST
using UIKit;
using WebKit;
using ObjCRuntime;
#endif
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Platform;

using Microsoft.Maui;
using Microsoft.Maui.Storage;
using System.Runtime.InteropServices;

using System.Net.Http;

#if ANDROID
using Android.App;
using Android.Content;
#endif

#if IOS||MACCATALYST
using Foundation;
#endif
using Microsoft.Maui.Devices;
using ICSharpCode.SharpZipLib.Core;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;


namespace GalteDor
{
    class Utils
    {
        private static String resourcePrefix = "GalteDor.Resources.";

        public static async void unzipTools()
        {
            // The files that lessons share, unpacked once from the app's embedded tools.zip.
            String personalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            String toolsFolder = Path.Combine(personalFolder, "tools");
            if (Directory.Exists(toolsFolder))
                return;
            using (Stream stream = typeof(Utils).Assembly.GetManifestResourceStream(resourcePrefix + "tools.zip"))
            {
                String zipFile = saveStreamAsFile(personalFolder, stream, "tools.zip");
                UnZipFiles(zipFile, toolsFolder, null, true);
            }
        }

        public static String unzipLesson(String lessonPath) {
            unzipTools();
           
            String dir = Path.GetDirectoryName(lessonPath);
            String folder = Path.Combine(dir,"_"+new DirectoryInfo(lessonPath).Name);
            try
            {
                if (Directory.Exists(folder))
                    return folder;
                Directory.CreateDirectory(folder);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            String fileName = Path.GetFileName(lessonPath);
            String password = generatePassword(fileName);
            FastZip fz = new FastZip();
            fz.Password = password;
            try
            {
                fz.ExtractZip(lessonPath, folder, null);
            }
            catch (Exception)
            {
                // A failed unpack leaves no folder behind, so the next open unpacks the lesson again.
                Directory.Delete(folder, true);
                throw;
            }
            return folder;
        }

        private static String generatePassword(String code)
        {
            Guid guid;
            code = Guid.TryParse(code, out guid) ? "MASTER_PASSWORD_PLACEHOLDER" : code;
            string resultName = "PASSWORD_SALT_PLACEHOLDER" + code;
            using (SHA256 sha256Hash = SHA256.Create())
            {
                // ComputeHash - returns byte array  
                return BitConverter.ToString(sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(resultName))).Replace("-", "");
            }
        }

        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile = false)
        {
            using ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != string.Empty)
                s.Password = password;
            ZipEntry theEntry;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string fileName = Path.GetFileName(theEntry.Name);
                if (outputFolder != "")
                {
                    Directory.CreateDirectory(outputFolder);
                }
                if (fileName != String.Empty)
                {
                    if (theEntry.Name.IndexOf(".ini") < 0)
                    {// this is not a .ini file
                        string filePath = Path.Combine(outputFolder, theEntry.Name);
                        if (!isInsideFolder(outputFolder, filePath))
                            continue;
                        var itemDirectory = Path.GetDirectoryName(filePath);
                        if (!Directory.Exists(itemDirectory))
                            Directory.CreateDirectory(itemDirectory);
                        using FileStream streamWriter = File.Create(filePath);
                        int result;
                        byte[] buffer = new byte[2048];
                        while ((result = s.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            streamWriter.Write(buffer, 0, result);
                        }
                    }
                }
            }

            s.Close();
            s.Dispose();
            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }


        private static bool isInsideFolder(string folder, string filePath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.Ordinal);
        }

        public static String saveStreamAsFile(string filePath, Stream inputStream, string fileName)
        {
            DirectoryInfo directory = new DirectoryInfo(filePath);
            if (!directory.Exists)
            {
                directory.Create();
            }

            string finalPath = Path.Combine(filePath, fileName);

            using (FileStream outputFileStream = new FileStream(finalPath, FileMode.Create))
            {
                inputStream.CopyTo(outputFileStream);
            }

            return finalPath;
        }

        public static bool hasInternet()
        {
            bool result = false;
            try
            {
                var current = Connectivity.NetworkAccess;

                if (current == NetworkAccess.Internet)
                {
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

      

    }
}


namespace GalteDor
{
    class WebViewHelper
    {

        public static void openAndroidPDF(String url)
        {
        }




        public static async void loadAssetUrl(Microsoft.Maui.Controls.WebView mauiWebView, string url, string applicationPath)
        {

            WKWebView webView = mauiWebView.Handler.PlatformView as WKWebView;
            var config = webView.Configuration;

            config.AllowsInlineMediaPlayback = true;
            config.RequiresUserActionForMediaPlayback = false;
            config.MediaPlaybackRequiresUserAction = false;

            config.Preferences.SetValueForKey(NSObject.FromObject(true), new NSString("allowFileAccessFromFileURLs"));
            NSUrl fileURL = NSBundle.MainBundle.GetUrlForResource(Path.GetFileNameWithoutExtension(url), Path.GetExtension(url), "html");
            webView.LoadRequest(NSUrlRequest.FromUrl(fileURL));
        }




        public static async Task<String> loadFileFromDiskUrl(Microsoft.Maui.Controls.WebView mauiWebView, string url)
        {
            var filePath = url;
            string fileName = Path.GetFileName(filePath);
            NSUrl content = NSUrl.FromFilename(filePath.Replace(fileName, ""));
            WKWebView webView = mauiWebView.Handler.PlatformView as WKWebView;

            var specialFolder = // user profile on Mac / personal folder on iOS
                 DeviceInfo.Platform == DevicePlatform.MacCatalyst ? Environment.SpecialFolder.UserProfile : Environment.SpecialFolder.Personal;

            try {
                if (url.Contains("summaries") || url.Contains("guides") || url.Contains("overviews") || url.Contains("keys") || 
                    url.ToLower().EndsWith("pdf"))
                {
                    filePath = Path.Combine(Environment.GetFolderPath(specialFolder), ObsaRexUser.currentUser.userFolder, filePath);
                    if (!File.Exists(filePath)) filePath = filePath + ".pdf";
                    fileName = Path.GetFileName(filePath);
                    content = NSUrl.FromFilename(filePath.Replace(fileName, ""));
                    webView.LoadData(NSData.FromUrl(NSUrl.FromFilename(filePath)), "application/pdf", "utf-8", content);

                } else
                {
                    // last check on file for html documents
                    if (!File.Exists(filePath)) filePath = filePath + ".pdf";

                    
                    webView.LoadFileUrl(NSUrl.FromFilename(filePath), content);
                }
            }
            catch (Exception ex)
            {

                Debug.WriteLine(ex.ToString());
            }
            return filePath;
        }

        public static string getUrl(Microsoft.Maui.Controls.WebView mauiWebView)
        {
            WKWebView webView = mauiWebView.Handler.PlatformView as WKWebView;

            return webView.Url.AbsoluteString;
        }

    }
}

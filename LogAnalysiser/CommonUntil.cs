/*
 * Reads the application's version in two ways: from the file-version attribute of the running
 * assembly, or from the assembly name of LogAnalysiser.exe loaded as raw bytes from the base
 * directory.
 */
using System;
using System.Reflection;

namespace LogAnalysiser
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static class CommonUntil
    {
        /// <summary>
        /// 从程序集中获取应用程序当前版本号
        /// </summary>
        public static string GetApplicationVersionFromAssembly()
        {
            Object[] objs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);

            // With no file-version attribute, a fixed fallback string is returned.
            if (objs.Length == 0)
                return "1.1.0.0";
            else
                return ((AssemblyFileVersionAttribute)objs[0]).Version;
        }

        /// <summary>
        /// 从可执行文件获取应用程序当前版本号
        /// </summary>
        public static string GetApplicationVersionFromExeFile()
        {
            byte[] fileContent = System.IO.File.ReadAllBytes(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogAnalysiser.exe"));
            // The version comes from the bytes currently on disk, which may differ from the
            // assembly that is running.
            Assembly assembly = Assembly.Load(fileContent);

            string version = assembly.GetName().Version.ToString();

            return version;
        }
    }
}

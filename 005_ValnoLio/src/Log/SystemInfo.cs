/*
 * Builds a multi-line text report of the host. It covers the OS version and bitness, several
 * Environment values, every WMI property of each processor instance, and memory totals from the
 * VisualBasic ComputerInfo class. Logger.Instance logs this report once through Msg when it first
 * creates the logger, unless IsRunningLinux is true. Failures are written to the console rather
 * than thrown, and the report then holds whatever was appended before the failure.
 */
using ValnoLio.Log;
using System;
using System.Management;
using System.Text;

namespace ValnoLio.Log
{
    public class SystemInfo
    {
        public static string GetSystemInformation()
        {
            StringBuilder strBuilder = new StringBuilder(String.Empty);
            try
            {
                // The leading newline puts the report on the lines below the log entry's time and
                // method prefix.
                strBuilder.AppendFormat("{0}", Environment.NewLine);

                strBuilder.AppendFormat("Operation System: {0} ", Environment.OSVersion, Environment.NewLine);
                if (Environment.Is64BitOperatingSystem)
                {
                    strBuilder.AppendFormat("64 Bit Operating System{0}", Environment.NewLine);
                }
                else
                {
                    strBuilder.AppendFormat("32 Bit Operating System{0}", Environment.NewLine);
                }

                // Each remaining value takes one "Name := value" line.
                strBuilder.AppendFormat("SystemDirectory := {0}{1}", Environment.SystemDirectory, Environment.NewLine);
                strBuilder.AppendFormat("ProcessorCount := {0}{1}", Environment.ProcessorCount, Environment.NewLine);
                strBuilder.AppendFormat("UserDomainName := {0}{1}", Environment.UserDomainName, Environment.NewLine);
                strBuilder.AppendFormat("UserName := {0}{1}", Environment.UserName, Environment.NewLine);
                strBuilder.AppendFormat("SystemPageSize := {0}{1}", Environment.SystemPageSize, Environment.NewLine);
                strBuilder.AppendFormat("Version := {0}{1}", Environment.Version, Environment.NewLine);

                // An exception from opening the WMI class propagates to the catch below, so the
                // memory lines after it are also left out.
                strBuilder.AppendFormat("{0}{1}", DeviceInformation("Win32_Processor"), Environment.NewLine);

                // ComputerInfo comes from the Microsoft.VisualBasic assembly and reports these
                // memory amounts in bytes.
                var computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();

                strBuilder.AppendFormat("TotalPhysicalMemory := {0}{1}", computerInfo.TotalPhysicalMemory, Environment.NewLine);
                strBuilder.AppendFormat("TotalVirtualMemory := {0}{1}", computerInfo.TotalVirtualMemory, Environment.NewLine);
                strBuilder.AppendFormat("AvailablePhysicalMemory := {0}{1}", computerInfo.AvailablePhysicalMemory, Environment.NewLine);
                strBuilder.AppendFormat("AvailableVirtualMemory := {0}{1}", computerInfo.AvailableVirtualMemory, Environment.NewLine);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " " + ex.StackTrace);
            }

            // If an exception occurred, this returns the partial text built so far.
            return strBuilder.ToString();
        }

        /// <summary>
        /// Writes "Name := value" for each property of the WMI class named by className, once per
        /// instance, with a blank line after each instance. A failure to open the class propagates
        /// to the caller. A failing property is written to the console and skipped, and the rest
        /// continue.
        /// </summary>
        private static string DeviceInformation(string className)
        {
            StringBuilder strBuilder = new StringBuilder(String.Empty);

            // Given only a class name, ManagementClass binds to that class in the default WMI
            // namespace on the local machine.
            ManagementClass mc = new ManagementClass(className);
            ManagementObjectCollection moc = mc.GetInstances();
            // The property list comes from the class definition and is used for every instance;
            // each value is looked up by name on the instance itself.
            PropertyDataCollection props = mc.Properties;

            foreach (ManagementObject mo in moc)
            {
                foreach (PropertyData property in props)
                {
                    try
                    {
                        if (property != null &&
                                    mo.Properties != null &&
                                    mo.Properties[property.Name] != null)
                        {
                            // Value is formatted with its default ToString, so a null value gives
                            // "Name := " with nothing after it.
                            strBuilder.AppendFormat("{0} := {1}{2}", property.Name, mo.Properties[property.Name].Value, Environment.NewLine);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message + " " + ex.StackTrace);
                    }

                }
                strBuilder.AppendLine();
                mo.Dispose();
            }
            // The WMI objects hold unmanaged resources until they are disposed.
            moc.Dispose();
            mc.Dispose();
            return strBuilder.ToString();

        }
    }
}

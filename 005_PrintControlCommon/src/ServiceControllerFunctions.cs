namespace PrintControl.Common
{
    using System;
    using System.ServiceProcess;

    /// <summary>
    /// Starts and restarts Windows services of this installation. Where there is no service
    /// control manager, ServiceController throws and the caller's error path answers.
    /// </summary>
    public static class ServiceControllerFunctions
    {
        /// <summary>
        /// Starts a service unless it is running and waits until it runs
        /// </summary>
        /// <param name="serviceName">name of the service</param>
        /// <param name="timeoutMilliseconds">how long to wait</param>
        /// <param name="args">start arguments, or null</param>
        public static void StartService(string serviceName, int timeoutMilliseconds, string[] args)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                if (service.Status != ServiceControllerStatus.Running)
                {
                    if (args == null)
                    {
                        service.Start();
                    }
                    else
                    {
                        service.Start(args);
                    }

                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(timeoutMilliseconds));
                }
            }
        }

        /// <summary>
        /// Stops a service, waits, and starts it again
        /// </summary>
        /// <param name="serviceName">name of the service</param>
        /// <param name="timeoutMilliseconds">how long to wait for each state</param>
        /// <param name="pauseSeconds">seconds between stop and start</param>
        /// <param name="output">what was done</param>
        public static void RestartService(string serviceName, int timeoutMilliseconds, int pauseSeconds, out string output)
        {
            using (ServiceController service = new ServiceController(serviceName))
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }

                System.Threading.Thread.Sleep(pauseSeconds * 1000);
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                output = string.Format("Service {0} restarted.", serviceName);
            }
        }
    }
}

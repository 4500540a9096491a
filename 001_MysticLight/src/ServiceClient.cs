/*
 * Wraps a Windows service controller for sending custom commands and waiting for status changes.
 * The constructor binds only when a service with exactly that name is installed. Otherwise the
 * controller stays null, so Execute silently does nothing and both WaitForStatus calls throw.
 */
using System;
using System.ServiceProcess;

namespace MysticLight
{
    public class ServiceClient
    {
        private ServiceController _SvcCtrller;

        public ServiceClient(string name)
        {
            var services = ServiceController.GetServices();

            foreach (var service in services)
                if (service.ServiceName == name)
                {
                    _SvcCtrller = new ServiceController(name, Environment.MachineName);
                    break;
                }
        }

        public void Execute(ServiceCommand command)
        {
            // The name round trip yields the command's integer value. A value not defined in the
            // enum gives a null name, and Enum.Parse then throws outside the try.
            var cmdName = Enum.GetName(typeof (ServiceCommand), command);
            var cmdnum = (int) Enum.Parse(typeof (ServiceCommand), cmdName);
            try
            {
                _SvcCtrller.ExecuteCommand(cmdnum);
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
            }
            catch (Exception)
            {
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            _SvcCtrller.WaitForStatus(desiredStatus);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            _SvcCtrller.WaitForStatus(desiredStatus, timeout);
        }
    }
}

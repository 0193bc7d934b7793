// Stands in for the framework's SmtpClient where the project creates one (LANVOVEX.Utils): Mono's SmtpClient reads only the host
// and the sender from <mailSettings>, so this one also applies its deliveryMethod and pickup folder (relative to the site's folder).
using System;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;

namespace LANVOVEX
{
    public class SmtpClient : System.Net.Mail.SmtpClient
    {
        public SmtpClient()
        {
            var section = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            if (section == null || section.DeliveryMethod != SmtpDeliveryMethod.SpecifiedPickupDirectory)
                return;
            DeliveryMethod = section.DeliveryMethod;
            PickupDirectoryLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, section.SpecifiedPickupDirectory.PickupDirectoryLocation);
            Directory.CreateDirectory(PickupDirectoryLocation);
        }
    }
}

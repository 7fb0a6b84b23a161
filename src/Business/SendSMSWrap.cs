using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Tasks;

namespace ChinaUnicomExtensionClient.Business
{
    public static class SendSMSWrap
    {
        /// <summary>
        /// True when the card's operator name names China Unicom ("联通" or "unicom", any case).
        /// </summary>
        public static bool GetCurrentPhoneCardIsChinaUnicom()
        {
            string operatorName = DeviceNetworkInformation.CellularMobileOperator;
            return operatorName.Contains("联通") || operatorName.ToLowerInvariant().Contains("unicom");
        }

        /// <summary>
        /// Opens the SMS composer to the service number 10010 with the code as its body.
        /// </summary>
        public static void SendSMSToChinaUnicom(string code)
        {
            SmsComposeTask smsComposeTask = new SmsComposeTask();
            smsComposeTask.To = "10010";
            smsComposeTask.Body = code;
            smsComposeTask.Show();
        }
    }
}

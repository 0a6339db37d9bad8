/*
 * Measures a mean round-trip time by sending echoNum ICMP echoes one after another, each with a
 * 120 ms timeout. The host must be a literal IP address because IPAddress.Parse is used.
 */
using System.Net;
using System.Net.NetworkInformation;

//--------------------------------------------------------------
// PingHelper [使用ping命令检测IP地址，是否可达]
//--------------------------------------------------------------
public class PingHelper
{
    //--------------------------------------------------------------
    // PingTimeAverage(计算Ping的平均值)
    //--------------------------------------------------------------      
    public static double PingTimeAverage(string host, int echoNum)
    {
        int timeOut = 120;
        long totalTime = 0;
        Ping pingSender = new Ping();

        for (int i = 0; i < echoNum; i++)
        {
            PingReply reply = pingSender.Send(IPAddress.Parse(host), timeOut);
            if (reply.Status == IPStatus.Success)
                totalTime += reply.RoundtripTime;
        }

        // The summed milliseconds are divided in integer arithmetic, for example replies of 10, 20
        // and 31 ms with echoNum 3 give 61 / 3 = 20.
        return totalTime / echoNum;
    }
}

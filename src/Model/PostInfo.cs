/*
 * Uploads device driver data and network printer port data to a web endpoint, retrying until the
 * reply parses as a JSON object with code 0 or the retry budget runs out. Both methods share one
 * loop: post through MCommon.pHttpServer.ResponseJson_Post, treat an empty body, unparsable or
 * non-object JSON, or a non-zero code as failure, log it, sleep two seconds and try again. Each
 * returns the last body received, so when every attempt failed the caller gets the server's error
 * text or an empty string.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Web;
using TestCEF.Log;



namespace TestCEF.Model
{
    class PostInfo
    {
        //传入待上传的设备驱动信息
        public static string PostDeviceDriversInfo(string strXML,ref string strPostDeviceInfo) {
            string returnValue = string.Empty;
            int nCnt = 0;
            DateTime initTime = DateTime.Now;
            bool bSuccess = false;
            // Each pass overwrites returnValue, so after the loop it holds only the latest
            // attempt's reply.
            do
            {
                MCommon.pHttpServer.ResponseJson_Post(string.Format("http://api.renrezo.example/codelibrary/update/post?data={0}&ko={1}", strPostDeviceInfo, 1), strXML, ref returnValue);
                if (returnValue.Length <= 0)
                {
                    bSuccess = false;
                    WriteLog.WriteLog2("no response~~~");
                }
                else
                {
                    try
                    {
                        // "as JObject" yields null for valid JSON that is not an object, such as
                        // an array or a bare number, which is logged and retried like any other
                        // failure.
                        JObject jsonReturn = JsonConvert.DeserializeObject(returnValue) as JObject;
                        if (null == jsonReturn)
                        {
                            bSuccess = false;
                            WriteLog.WriteLog2("resonse is null");
                        }
                        else
                        {
                            int code = Convert.ToInt32(jsonReturn["code"]);
                            if (0 == code)
                            {
                                bSuccess = true;
                                nCnt = 10;
                            }
                            else {
                                bSuccess = false;
                                WriteLog.WriteLog2(returnValue);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bSuccess = false;
                        WriteLog.WriteLog2(ex.ToString());
                    }
                }
                // The counter rises by two per failed attempt, so the fifth failure brings it to
                // 10, passes the nCnt > 9 test and stops: at most five requests and about ten
                // seconds of sleeping, plus request time.
                if (false == bSuccess)
                {
                    Thread.Sleep(2 * 1000);  //失败用时2s
                    nCnt++;
                    TimeSpan timeSpan = DateTime.Now.Subtract(initTime);
                    nCnt++;
                    // Logs the milliseconds elapsed since the first attempt, sleeps included.
                    WriteLog.WriteLog2(timeSpan.TotalMilliseconds.ToString());
                    if (nCnt > 9)
                    {
                        WriteLog.WriteLog2("One more factor i   s " + nCnt);
                        break;
                    }
                }

                if (true == bSuccess)
                {
                    break;
                }

            } while (true);
            return returnValue;
        }

        //打印机端口信息
        public static string PostNetworkPrinterInfo(string strJSON)
        {
            string returnValue = string.Empty;
            int nCnt = 0;
            DateTime initTime = DateTime.Now;
            bool bSuccess = false;
            do
            {
                MCommon.pHttpServer.ResponseJson_Post("http://api.renrezo.example/codelibrary/network_printer/post", strJSON, ref returnValue);
                if (returnValue.Length <= 0)
                {
                    bSuccess = false;
                    WriteLog.WriteLog2("no response~~~");
                }
                else
                {
                    try
                    {
                        JObject jsonReturn = JsonConvert.DeserializeObject(returnValue) as JObject;
                        if (null == jsonReturn)
                        {
                            bSuccess = false;
                            WriteLog.WriteLog2("resonse is null");
                        }
                        else
                        {
                            int code = Convert.ToInt32(jsonReturn["code"]);
                            if (0 == code)
                            {
                                bSuccess = true;
                                nCnt = 10;
                            }
                            else
                            {
                                bSuccess = false;
                                WriteLog.WriteLog2(returnValue);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bSuccess = false;
                        WriteLog.WriteLog2(ex.ToString());
                    }
                }
                if (false == bSuccess)
                {
                    Thread.Sleep(2 * 1000);  //失败用时2s
                    nCnt++;
                    TimeSpan timeSpan = DateTime.Now.Subtract(initTime);
                    nCnt++;
                    WriteLog.WriteLog2(timeSpan.TotalMilliseconds.ToString());
                    if (nCnt > 9)
                    {
                        WriteLog.WriteLog2("One more factor i   s " + nCnt);
                        break;
                    }
                }

                if (true == bSuccess)
                {
                    break;
                }

            } while (true);
            return returnValue;
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tracks the state of the settings download as plain ints so other scripts can compare
/// connection_status against the public constants.
/// </summary>
public class ConnectionCode : MonoBehaviour
{
    private enum CONNECTION_STATE_ENUM
    {
        CONNECTION_NULL = 0,
        CONNECTION_START = 1000,
        CONNECTION_SUCCESS = 2000,
        CONNECTION_ERROR = 3000
    }

    private static MainProcessCode mainProcessCode;

    /// <summary>
    /// Left unassigned so it defaults to 0, matching CONNECTION_STATE_ENUM.CONNECTION_NULL.
    /// </summary>
    public int CONNECTION_NULL;
    public int CONNECTION_START = (int)CONNECTION_STATE_ENUM.CONNECTION_START;
    public int CONNECTION_SUCCESS = (int)CONNECTION_STATE_ENUM.CONNECTION_SUCCESS;
    public int CONNECTION_ERROR = (int)CONNECTION_STATE_ENUM.CONNECTION_ERROR;

    public int connection_status;
    public float connection_progress;

    public string[] urls;
    //URL
    static string API_DATA_TABLE = "https://config.example/app_master/master.json";

    static Dictionary<string, object> keep_dict_qa;

    IEnumerator startWWWTimeout(WWW www, float timeout)
    {
        float requestTime = Time.time;

        while (!www.isDone)
        {
            connection_progress = www.progress;
            // A progress of exactly 0.5 is reported as 0.
            if (Mathf.Approximately(connection_progress, 0.5f)) connection_progress = 0.0f;
            if (www.isDone)
            {
                Debug.Log("www isDone");
                break;
            }
            else
            {
                if ((Time.time - requestTime) < timeout)
                {
                    yield return null;
                }
                else
                {
                    Debug.Log("www Timeout");
                    break;
                }
            }
        }
        // Yields one extra frame after the loop, whether it ended on completion or on timeout.
        yield return null;
    }
    public void connectionNull()
    {
        connection_status = CONNECTION_NULL;
    }

    float connectionProgress()
    {
        return connection_progress;
    }

    void resetConnectionProgress()
    {
        connection_progress = 0.0f;
    }

    /////////////////////////////////////////////////////////////////////////

    public void setQA(int index)
    {
        //Qにある辞書を飛ばす＆ロードしとく

        var dict = keep_dict_qa["element" + index] as Dictionary<string, object>;


        // Each element must hold string values under MES, YES and NO; a missing key or a
        // non-string value throws here.
        DataCode.DATA_QA_MES = (string)dict["MES"];
        DataCode.DATA_QA_YES = (string)dict["YES"];
        DataCode.DATA_QA_NO = (string)dict["NO"];
    }

    public void clearQA()
    {
        // setQA fills these same three fields, so clearing all three keeps them consistent.
        DataCode.DATA_QA_MES = string.Empty;
        DataCode.DATA_QA_YES = string.Empty;
        DataCode.DATA_QA_NO = string.Empty;
    }
}

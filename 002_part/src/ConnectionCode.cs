/*
 * Downloads a JSON settings file and copies its values into DataCode's public static fields,
 * reporting the outcome through connection_status. startConnection starts the connection
 * coroutine, which waits on startWWWTimeout for up to 10 seconds and then passes the response text
 * to setData. setData turns the text into plain dictionaries, lists and values with toObject,
 * matches top-level keys to DataCode fields by name, and keeps the parsed root so setQA can later
 * load one question entry.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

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
    /// Public int copies of the enum values let other scripts compare connection_status against
    /// them; CONNECTION_NULL keeps the int default 0, which matches the enum.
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

    /// <summary>
    /// Parsed root of the last download that setData read without error; null until then, and
    /// static, so every instance shares it.
    /// </summary>
    static Dictionary<string, object> keep_dict_qa;

    IEnumerator startWWWTimeout(WWW www, float timeout)
    {
        float requestTime = Time.time;

        while (!www.isDone)
        {
            connection_progress = www.progress;
            // A progress reading of about 0.5 is reported as 0.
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

    /// <summary>
    /// Starts the settings download; connection_status turns to CONNECTION_SUCCESS once DataCode
    /// holds the data, or to CONNECTION_ERROR.
    /// </summary>
    public void startConnection()
    {
        connection_status = CONNECTION_START;
        resetConnectionProgress();
        StartCoroutine(connection());
    }

    IEnumerator connection()
    {
        // The scene may point the download at another address, such as a server on this machine.
        string url = (urls != null && urls.Length > 0 && urls[0] != string.Empty) ? urls[0] : API_DATA_TABLE;
        WWW www = new WWW(url);

        yield return startWWWTimeout(www, 10.0f);

        // Short-circuiting means setData only sees the text of a finished request with no error,
        // and a failed parse is reported as an error too.
        if (www.isDone && string.IsNullOrEmpty(www.error) && setData(www.text))
        {
            connection_status = CONNECTION_SUCCESS;
        }
        else
        {
            Debug.Log("www error:" + (www.isDone ? www.error : "timeout") + " " + url);
            connection_status = CONNECTION_ERROR;
        }
    }

    /// <summary>
    /// Keys naming a DataCode static field replace it, DATA_TABLE's rows fill the stage table by
    /// DataCodeRow column names, and the whole is kept for setQA. False when the data can't be read.
    /// </summary>
    bool setData(string text)
    {
        try
        {
            var dict = toObject(JsonDocument.Parse(text).RootElement) as Dictionary<string, object>;

            foreach (KeyValuePair<string, object> pair in dict)
            {
                // Only exact, case-sensitive names of public static DataCode fields are applied;
                // other keys, such as the elementN question entries, are skipped here but stay
                // reachable through keep_dict_qa.
                FieldInfo field = typeof(DataCode).GetField(pair.Key, BindingFlags.Public | BindingFlags.Static);
                if (field == null)
                {
                    continue;
                }
                if (pair.Key == "DATA_TABLE")
                {
                    // Row i fills cells i*24 to i*24+23, each column at its DataCodeRow offset; a
                    // column missing from the row becomes an empty string, and a row beyond the
                    // table's length throws, so setData returns false.
                    var rows = (List<object>)pair.Value;
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var row = (Dictionary<string, object>)rows[i];
                        foreach (DataCodeRow column in System.Enum.GetValues(typeof(DataCodeRow)))
                        {
                            object value;
                            DataCode.DATA_TABLE[i * DataCode.DATA_TABLE_ROW + (int)column] = row.TryGetValue(column.ToString(), out value) ? System.Convert.ToString(value, CultureInfo.InvariantCulture) : string.Empty;
                        }
                    }
                }
                else if (field.FieldType == typeof(int[]))
                {
                    // The array keeps its length; extra values are left out.
                    var values = (List<object>)pair.Value;
                    var array = (int[])field.GetValue(null);
                    for (int i = 0; i < values.Count && i < array.Length; i++)
                    {
                        // Fewer values than the array length leave the rest unchanged: 3 values
                        // into DIALOG_REVIEW_SHOWS (length 10) rewrite only indices 0 to 2, in the
                        // same array.
                        array[i] = System.Convert.ToInt32(values[i], CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // toObject gives numbers as long or double, converted here to the field's
                    // type, so 8 fits an int field and 0.25 a float field; an array or object for
                    // a scalar field throws.
                    field.SetValue(null, System.Convert.ChangeType(pair.Value, field.FieldType, CultureInfo.InvariantCulture));
                }
            }

            keep_dict_qa = dict;
            return true;
        }
        catch (System.Exception e)
        {
            // A failure stops the loop where it is: fields already written keep their new values,
            // but keep_dict_qa is not replaced.
            Debug.Log("data error:" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// JSON as Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double and bool.
    /// </summary>
    static object toObject(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                return element.EnumerateObject().ToDictionary(p => p.Name, p => toObject(p.Value));
            case JsonValueKind.Array:
                return element.EnumerateArray().Select(toObject).ToList();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long number;
                // Integers that fit in a long come back as long (3 gives 3L); fractions and larger
                // values come back as double.
                return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return element.GetBoolean();
            default:
                return null;
        }
    }

    /// <summary>
    /// Copies the MES, YES and NO texts of the "element" + index entry (index 2 reads "element2")
    /// into DataCode; it needs a prior successful download, and a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    public void setQA(int index)
    {
        //Qにある辞書を飛ばす＆ロードしとく

        var dict = keep_dict_qa["element" + index] as Dictionary<string, object>;


        DataCode.DATA_QA_MES = (string)dict["MES"];
        DataCode.DATA_QA_YES = (string)dict["YES"];
        DataCode.DATA_QA_NO = (string)dict["NO"];
    }

    public void clearQA()
    {
        DataCode.DATA_QA_MES = string.Empty;
        DataCode.DATA_QA_YES = string.Empty;
        DataCode.DATA_QA_NO = string.Empty;
    }
}

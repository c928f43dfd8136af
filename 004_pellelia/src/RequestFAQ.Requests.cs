using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Script.Serialization;

/// <summary>
/// The FAQ site answers each query with a JSON object: "Depts" (PrimaryCategory fields),
/// "MainFaqURL" and "Categories" (SecondCategory fields), "FAQs" (FAQItem fields) with "NextURL"
/// while more pages follow, or "ErrorMsg" when it refuses the query.
/// </summary>
public partial class RequestFAQ
{
    private void GetPrimaryCategoryAsync(object sender, DoWorkEventArgs e)
    {
        Dictionary<string, object> reply = GetReply("http://support.example/api/onlinefaq/"
            + "dept?langcode=" + (string)e.Argument + "&os=windows");
        if (reply != null)
        {
            mPrimaryCategoryList.AddRange(new JavaScriptSerializer().ConvertToType<List<PrimaryCategory>>(reply["Depts"]));
        }
        e.Result = reply != null;
    }

    private void GetSecondCategoryAsync(object sender, DoWorkEventArgs e)
    {
        Parameter param = e.Argument as Parameter;
        Dictionary<string, object> reply = GetReply("http://support.example/api/onlinefaq/"
            + "category?langcode=" + param.LangCode + "&os=windows&deptID=" + param.DeptId.ToString());
        if (reply != null)
        {
            mSecondCategoryMainFaqURL = (string)reply["MainFaqURL"];
            mSecondCategoryList.AddRange(new JavaScriptSerializer().ConvertToType<List<SecondCategory>>(reply["Categories"]));
        }
        e.Result = reply != null;
    }

    /// <summary>
    /// Returns null when the query fails; mLastErrorMsg then holds the site's refusal, or null
    /// when the site could not be reached.
    /// </summary>
    private List<FAQItem> GetFAQ(string url)
    {
        Dictionary<string, object> reply = GetReply(url);
        if (reply == null)
        {
            return null;
        }
        mNextURL = (string)reply["NextURL"];
        List<FAQItem> list = new JavaScriptSerializer().ConvertToType<List<FAQItem>>(reply["FAQs"]);
        list.ForEach(item => item.IsOnline = true);
        return list;
    }

    private Dictionary<string, object> GetReply(string URL)
    {
        mLastErrorMsg = null;
        string response = GetHttpResponse(URL);
        if (response == null)
        {
            return null;
        }
        try
        {
            Dictionary<string, object> reply = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(response);
            if (reply.ContainsKey("ErrorMsg"))
            {
                mLastErrorMsg = (string)reply["ErrorMsg"];
                return null;
            }
            return reply;
        }
        catch (Exception ex)
        {
            mLastErrorMsg = ex.Message;
            return null;
        }
    }
}

namespace AutoUpdate
{
    public partial class HelpForm
    {
        /// <summary>
        /// Like InvokeGetSecondFAQ: the categories are listed, a site that cannot be reached shows
        /// the offline pages, and a refusal the error dialog.
        /// </summary>
        private void InvokeGetSecondCategory(bool isSuccess, string errorMsg)
        {
            if (isSuccess)
            {
                CheckCategory(mFAQ.SecondCategoryCacheList, 0);
            }
            else if (errorMsg == null)
            {
                InvokeShowOfflineContent();
            }
            else
            {
                CloseWaiting();
                ShowError();
            }
        }
    }
}

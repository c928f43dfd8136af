/*
 * Fetches FAQ categories and FAQ items from a support web service on background threads and
 * reports each outcome through an event. Each public Get method returns at once if mHaseAlreadyOne
 * shows a request in flight; otherwise it sets the flag and starts a BackgroundWorker. The
 * worker's DoWork handler fills a shared list field, and its RunWorkerCompleted handler raises the
 * matching event and clears the flag, so only one request runs at a time. Callers learn results
 * only from the events, because some Get methods return false even after starting. The lists stay
 * cached in fields and are exposed through properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using System.ComponentModel;

public partial class RequestFAQ
{
    public event dlGetPrimaryCategory GetPrimaryCategoryEvent;

    public delegate void dlGetPrimaryCategory(List<PrimaryCategory> sender);
    public event dlGetSecondCategory GetSecondCategoryEvent;

    /// <summary>
    /// On failure the list is null and errorMsg carries mLastErrorMsg; on success errorMsg is null.
    /// </summary>
    public delegate void dlGetSecondCategory(List<SecondCategory> sender, bool isSuccess, string errorMsg);
    public event dlGetSecondFAQ GetSecondFAQEvent;

    /// <summary>
    /// Used by both GetSecondFAQ and GetNextFAQ; Data hands back the SecondCategory given to the
    /// request, and nextUrl is mNextURL on success and null on failure.
    /// </summary>
    public delegate void dlGetSecondFAQ(List<FAQItem> sender, bool isSuccess, string errorMsg, object Data, string nextUrl);
    public event dlGetPrimaryFAQ GetPrimaryFAQEvent;

    public delegate void dlGetPrimaryFAQ(List<FAQItem> sender);

    /// <summary>
    /// Busy flag shared by every request type: while it is true, each Get method returns false
    /// without starting anything.
    /// </summary>
    bool mHaseAlreadyOne = false;
    List<PrimaryCategory> mPrimaryCategoryList;
    List<SecondCategory> mSecondCategoryList;
    /// <summary>
    /// Holds whichever FAQ list a worker fetched last, for primary, second and next-page requests
    /// alike.
    /// </summary>
    List<FAQItem> mFAQItemList;

    string mSecondCategoryMainFaqURL = null;
    string mLastErrorMsg = null;
    string mNextURL = null;

    /// <summary>
    /// These properties return the live field references, so a list obtained earlier is emptied in
    /// place when the next request of that kind starts.
    /// </summary>
    public List<PrimaryCategory> PrimaryCategoryCacheList
    {
        get{return mPrimaryCategoryList;}
    }

    public List<SecondCategory> SecondCategoryCacheList
    {
        get{return mSecondCategoryList;}
    }

    public string SecondCategoryMainFaqURL
    {
        get{return mSecondCategoryMainFaqURL;}
    }

    public List<FAQItem> FAQItemCacheList
    {
        get{return mFAQItemList;}
    }

    /// <summary>
    /// Returns false whether the request was rejected as busy or actually started; only
    /// GetPrimaryCategoryEvent tells the result.
    /// </summary>
    public bool GetPrimaryCategory(string langCode)
    {
        if (mHaseAlreadyOne == true)
        {
            return false;
        }

        mHaseAlreadyOne = true;
        BackgroundWorker backgroundWorker;

        // The list is cleared in place instead of replaced, so references handed out earlier see
        // the refreshed contents.
        if (mPrimaryCategoryList != null)
        {
            mPrimaryCategoryList.Clear();
        }
        else
        {
            mPrimaryCategoryList = new List<PrimaryCategory>();
        }

        //Query Primary category from the server.
        //callback: GetPrimaryCategoryAsyncCompleted
        backgroundWorker = new BackgroundWorker();
        backgroundWorker.DoWork += new DoWorkEventHandler(GetPrimaryCategoryAsync);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetPrimaryCategoryAsyncCompleted);
        backgroundWorker.RunWorkerAsync(langCode);

        return false;
    }

    public bool GetSecondCategory(string langCode, int DeptID)
    {
        if (mHaseAlreadyOne == true)
        {
            return false;
        }

        mHaseAlreadyOne = true;
        BackgroundWorker backgroundWorker;
        Parameter param;

        if (mSecondCategoryList != null)
        {
            mSecondCategoryList.Clear();
        }
        else
        {
            mSecondCategoryList = new List<SecondCategory>();
        }

        // The worker gets a single argument, so language and department travel together in a
        // Parameter.
        param = new Parameter();
        param.LangCode = langCode;
        param.DeptId = DeptID;

        //Query Second category from the server.
        //callback: GetSecondCategoryAsyncCompleted
        backgroundWorker = new BackgroundWorker();
        backgroundWorker.DoWork += new DoWorkEventHandler(GetSecondCategoryAsync);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetSecondCategoryAsyncCompleted);
        backgroundWorker.RunWorkerAsync(param);
		
		return false;
    }

    /// <summary>
    /// Returns true when the worker starts and false only when busy; category must be non-null
    /// because its name is logged before the worker starts.
    /// </summary>
    public bool GetSecondFAQ(string langCode, SecondCategory category)
    {
        if (mHaseAlreadyOne == true)
        {
            return false;
        }

        mHaseAlreadyOne = true;
        BackgroundWorker backgroundWorker;
        Parameter param;

        Logger.Instance.WriteLine("[Help] GetSecondFAQ " + category.CategoryName);

        param = new Parameter();
        param.LangCode = langCode;
        param.DeptId = category.DeptID;
        param.CategoryId = category.CategoryID;
        // The category rides along as Data so the completed event can tell handlers which category
        // the items belong to.
        param.Data = category;

        //Query second FAQ from the server.
        //callback: GetSecondFAQAsyncCompleted
        backgroundWorker = new BackgroundWorker();
        backgroundWorker.DoWork += new DoWorkEventHandler(GetSecondFAQAsync);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetSecondFAQAsyncCompleted);
        backgroundWorker.RunWorkerAsync(param);

        return true;
    }

    /// <summary>
    /// Like GetPrimaryCategory, returns false even after starting; read the outcome from
    /// GetPrimaryFAQEvent.
    /// </summary>
    public bool GetPrimaryFAQ(string langCode, int DeptID)
    {
        if (mHaseAlreadyOne == true)
        {
            return false;
        }

        mHaseAlreadyOne = true;
        BackgroundWorker backgroundWorker;
        Parameter param = new Parameter();
        param.LangCode = langCode;
        param.DeptId = DeptID;

        //Query Primary FAQ from the server.
        //callback: GetPrimaryFAQAsyncCompleted
        backgroundWorker = new BackgroundWorker();
        backgroundWorker.DoWork += new DoWorkEventHandler(GetPrimaryFAQAsync);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetPrimaryFAQAsyncCompleted);
        backgroundWorker.RunWorkerAsync(param);

        return false;
    }

    /// <summary>
    /// Fetches a page from a full URL given by the caller and reports it through GetSecondFAQEvent,
    /// the same event as GetSecondFAQ.
    /// </summary>
    public bool GetNextFAQ(string URL, SecondCategory category)
    {
        if (mHaseAlreadyOne == true)
        {
            return false;
        }

        mHaseAlreadyOne = true;
        BackgroundWorker backgroundWorker;
        ParameterNext param;

        Logger.Instance.WriteLine("[Help] GetNextFAQ " + URL);

        param = new ParameterNext();
        param.NextURL = URL;
        param.Data = category;

        //Query NextFAQ from the server.
        //callback: GetNextFAQAsyncCompleted
        backgroundWorker = new BackgroundWorker();
        backgroundWorker.DoWork += new DoWorkEventHandler(GetNextFAQAsync);
        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetNextFAQAsyncCompleted);
        backgroundWorker.RunWorkerAsync(param);

        return true;
    }

    private void GetPrimaryCategoryAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Convert.ToBoolean turns a null result into false, so a missing result reports failure.
        bool bRst = Convert.ToBoolean(e.Result);

        if (bRst == true)
        {
            if (null != this.GetPrimaryCategoryEvent)
            {
                this.GetPrimaryCategoryEvent(mPrimaryCategoryList);
            }
        }
        else
        {
            if (null != this.GetPrimaryCategoryEvent)
            {
                this.GetPrimaryCategoryEvent(null);
            }
        }

        // The flag is cleared only after the event, so a handler that calls another Get method
        // from inside GetPrimaryCategoryEvent gets false.
        mHaseAlreadyOne = false;
    }

    private void GetSecondCategoryAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        bool bRst = true;
        
        // Here the flag is cleared before the event, so a GetSecondCategoryEvent handler can start
        // the next request at once.
        mHaseAlreadyOne = false;
        bRst = Convert.ToBoolean(e.Result);

        if (bRst == true)
        {
            if (null != this.GetSecondCategoryEvent)
            {
                this.GetSecondCategoryEvent(mSecondCategoryList, true, null);
            }
        }
        else
        {
            if (null != this.GetSecondCategoryEvent)
            {
                this.GetSecondCategoryEvent(null, bRst, mLastErrorMsg);
            }
        }
    }

    private void GetSecondFAQAsync(object sender, DoWorkEventArgs e)
    {
        FAQResult frsult;
        Parameter param = e.Argument as Parameter;
        string URL;

        String strLanguage = param.LangCode;
        int nDeptId = param.DeptId;
        int nCategoryId = param.CategoryId;
        // For langCode "en", department 3 and category 7 this asks for
        // "...faq?langcode=en&os=windows&deptID=3&categoryid=7&page=1&count=10", the first ten
        // items.
        URL = "http://support.example/api/onlinefaq/"
            +"faq?langcode="+strLanguage+"&os=windows&deptID="+nDeptId.ToString()+"&categoryid="+nCategoryId.ToString()+"&page=1"+"&count=10";

        mFAQItemList = GetFAQ(URL);
        frsult = new FAQResult();
        frsult.Data = param.Data;

        // Only a null list counts as failure; an empty list is reported as success.
        if (mFAQItemList == null)
        {
            frsult.isSuccess = false;
        }
        else
        {
            frsult.isSuccess = true;
        }

        e.Result = frsult;
    }

    private void GetSecondFAQAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        bool bRst = true;
        // The worker always stores an FAQResult, which carries both the success flag and the
        // category to echo back.
        FAQResult frsult = e.Result as FAQResult;

        mHaseAlreadyOne = false;
        bRst = frsult.isSuccess;

        if (bRst == true)
        {
            if (null != this.GetSecondFAQEvent)
            {
                this.GetSecondFAQEvent(mFAQItemList, true, null, frsult.Data, mNextURL);
            }
        }
        else
        {
            if (null != this.GetSecondFAQEvent)
            {
                this.GetSecondFAQEvent(null, bRst, mLastErrorMsg, frsult.Data, null);
            }
        }
    }

    private void GetNextFAQAsync(object sender, DoWorkEventArgs e)
    {
        FAQResult frsult;
        ParameterNext param = e.Argument as ParameterNext;
        string URL = param.NextURL;

        // The URL is used exactly as given, with no paging parameters added.
        mFAQItemList = GetFAQ(URL);
        frsult = new FAQResult();
        frsult.Data = param.Data;

        if (mFAQItemList == null)
        {
            frsult.isSuccess = false;
        }
        else
        {
            frsult.isSuccess = true;
        }

        e.Result = frsult;
    }

    private void GetNextFAQAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        bool bRst = true;
        FAQResult frsult = e.Result as FAQResult;

        mHaseAlreadyOne = false;
        bRst = frsult.isSuccess;

        if (bRst == true)
        {
            if (null != this.GetSecondFAQEvent)
            {
                this.GetSecondFAQEvent(mFAQItemList, true, null, frsult.Data, mNextURL);
            }
        }
        else
        {
            if (null != this.GetSecondFAQEvent)
            {
                this.GetSecondFAQEvent(null, bRst, mLastErrorMsg, frsult.Data, null);
            }
        }
    }

    private void GetPrimaryFAQAsync(object sender, DoWorkEventArgs e)
    {
        List<FAQItem> listitem;
        Parameter param = e.Argument as Parameter;
        string URL;

        String strLanguage = param.LangCode;
        int nDeptId = param.DeptId;
        // The deptfaq request has no category, page or count parameters, unlike GetSecondFAQAsync.
        URL = "http://support.example/api/onlinefaq/"
            + "deptfaq?langcode=" + strLanguage + "&os=windows&deptID=" + nDeptId.ToString();

        listitem = GetFAQ(URL);

        // The field is assigned even on failure, leaving it null for FAQItemCacheList until the
        // next successful fetch.
        mFAQItemList = listitem;
        if (listitem == null)
        {
            e.Result = false;
        }
        else
        {
            e.Result = true;
        }
    }
	
	private void GetPrimaryFAQAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        bool bRst = Convert.ToBoolean(e.Result);

        if (bRst == true)
        {
            if (null != this.GetPrimaryFAQEvent)
            {
                this.GetPrimaryFAQEvent(mFAQItemList);
            }
        }
        else
        {
            if (null != this.GetPrimaryFAQEvent)
            {
                this.GetPrimaryFAQEvent(null);
            }
        }

        // Cleared after the event, as in GetPrimaryCategoryAsyncCompleted, so chained requests
        // from the handler are rejected.
        mHaseAlreadyOne = false;
    }
	
    /// <summary>
    /// Generic Http Get Request method. 
    /// </summary>
    /// <param name="URL"></param>
    /// <returns></returns> if any exception happen, return null. Otherwise, string with response
    private string GetHttpResponse(string URL)
    {
        System.Net.HttpWebRequest httpRequest;

        try
        {
            
            // WebRequest.Create returns a non-HTTP request type for other schemes, so the cast
            // then throws and the catch turns it into null.
            httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
            // Timeout is in milliseconds: 30000 gives GetResponse up to 30 seconds.
            httpRequest.Timeout = 30000;

            // HttpWebRequest throws WebException for error status codes as well as network
            // failures, and both end in the catch below.
            System.Net.HttpWebResponse httpResponse = (System.Net.HttpWebResponse)httpRequest.GetResponse();
            // Disposing the StreamReader also closes the response stream it wraps.
            using (System.IO.StreamReader httpStreamReader = new System.IO.StreamReader(httpResponse.GetResponseStream()))
                return httpStreamReader.ReadToEnd();
        }
        catch (Exception ex)
        {
            // Only the message is logged; callers see nothing but the null return.
            Logger.Instance.WriteLine("[RequestFAQ] Send HTTP request exception: " + ex.Message);
            return null;
        }
    }
}

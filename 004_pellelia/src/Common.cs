/*
 * Plain data holders with public fields and no behaviour. PrimaryCategory and SecondCategory
 * describe two category levels, linked through DeptID and CategoryID, and FAQItem sits under both
 * ids. Parameter, ParameterNext and FAQResult wrap an untyped Data object with request ids, a next
 * URL or outcome flags.
 */
using System;

    public class PrimaryCategory
    {
        public string DeptPic;

        public int DeptID;

        public string DeptName;

        public string LangCode;

        public int intOS;

        public string OS;

        public bool Finished;

    }

    public class SecondCategory
    {
        public int DeptID;

        public int CategoryID;

        public string LangCode;

        public int intOS;
        public string OS;

        public string CategoryName;

        public string CategoryPic;

        public bool Visible;

        public bool Finished;

    }

    public class FAQItem
    {
        public int DeptID;
        public int CategoryID;
        public string FaqID;
        public string FaqDID;
        public string LangCode;

        public int intOS;
        public string OS;

        public string Title;

        public string Content;

        public string LinkURL;

        public bool IsOnline;
    }

    /// <summary>
    /// Data is typed as Object, so whoever reads it must cast it back to the type that the sender
    /// stored.
    /// </summary>
    public class Parameter
    {
        public int DeptId;
        public int CategoryId;

        public string LangCode;
        public Object Data;
    }

    public class ParameterNext
    {
        public string NextURL;
        public Object Data;
    }

    /// <summary>
    /// isSuccess and isAuto are separate flags, so a result can carry a NextURL and Data whatever
    /// either flag holds.
    /// </summary>
    public class FAQResult
    {
        public bool isSuccess;
        public bool isAuto;
        public string NextURL;
        public Object Data;
    }

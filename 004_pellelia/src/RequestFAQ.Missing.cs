using System;
using System.Collections.Generic;
using System.ComponentModel;

public partial class RequestFAQ
{
    private void GetPrimaryCategoryAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[feedback-help]");
    }

    private void GetSecondCategoryAsync(object sender, DoWorkEventArgs e)
    {
        throw new NotImplementedException("[feedback-help]");
    }

    private List<FAQItem> GetFAQ(string url)
    {
        throw new NotImplementedException("[feedback-help]");
    }
}

namespace AutoUpdate
{
    public partial class HelpForm
    {
        private void InvokeGetSecondCategory(bool isSuccess, string errorMsg)
        {
            throw new NotImplementedException("[feedback-help]");
        }
    }
}

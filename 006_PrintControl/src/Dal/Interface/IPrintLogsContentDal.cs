using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for the text content of printed jobs; implemented by PrintLogsContentDal.
    /// </summary>
    public interface IPrintLogsContentDal
    {
        List<int> GetContentIDAndPuJobID();
        List<int> GetJobIdByContent(string content);
    }
}

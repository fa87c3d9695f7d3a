/*
 * Types that XmlSerializer maps to and from an XML job report: a JobReport root holds repeated Job
 * elements, and each Job keeps its fields as plain strings plus a list of per-size page counts.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrintControl.Common
{
    [XmlRoot("JobReport")]
    public class JobReport
    {
        /// <summary>
        /// XmlElement on a list makes each Job a direct repeated child of the root, with no
        /// wrapping element around them.
        /// </summary>
        [XmlElement(ElementName = "Job")]
        public List<Job> Jobs { set; get; }
    }
    public class Job
    {
        /// <summary>
        /// The element name is JobId even though the property is JobIdId, so renaming the property
        /// does not change the XML.
        /// </summary>
        [XmlElement(ElementName = "JobId")]
        public string JobIdId { set; get; }

        [XmlElement(ElementName = "QueueId")]
        public string QueueId { set; get; }

        [XmlElement(ElementName = "JobName")]
        public string JobName { set; get; }

        [XmlElement(ElementName = "UserId")]
        public string UserId { set; get; }

        [XmlElement(ElementName = "PrintTime")]
        public string PrintTime { set; get; }

        [XmlElement(ElementName = "JobType")]
        public string JobType { set; get; }

        [XmlElement(ElementName = "Sets")]
        public string Sets { set; get; }

        [XmlElement(ElementName = "Status")]
        public string Status { set; get; }


        /// <summary>
        /// XmlArray wraps the list in one Page element, and each item inside it takes the default
        /// element name PageSize.
        /// </summary>
        [XmlArray(ElementName = "Page")]
        public List<PageSize> Page { set; get; }


        [XmlElement(ElementName = "EcoPrint")]
        public string EcoPrint { set; get; }

        [XmlElement(ElementName = "Duplex")]
        public string Duplex { set; get; }

        [XmlElement(ElementName = "ProjectId")]
        public string ProjectId{ set; get; }

    }

    public class PageSize
    {
        [XmlElement(ElementName = "Size")]
        public string Size { set; get; }

        [XmlElement(ElementName = "Color")]
        public string Color { set; get; }


        [XmlElement(ElementName = "Pages")]
        public string Pages { set; get; }

    }
}

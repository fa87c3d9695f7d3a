/*
 * Plain data classes whose public properties are mapped to XML elements by their XmlElement names
 * for System.Xml.Serialization. Restriction pairs a function type with a restriction code, and
 * Project holds a list of P entries, each pairing a project ID with a project name, all kept as
 * strings.
 */
namespace PrintControl.Common
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// 操作定义信息
    /// </summary>
    public class Restriction
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        [XmlElement(ElementName = "FunctionType")]
        public string FunctionType
        {
            get;
            set;
        }

        /// <summary>
        /// 操作编码
        /// </summary>
        [XmlElement(ElementName = "RestrictionCode")]
        public string RestrictionCode
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 项目列表
    /// </summary>
    public class Project
    {
        /// <summary>
        /// 项目列表
        /// </summary>
        [XmlElement(ElementName = "P")]
        public List<P> P
        {
            // Because the list carries XmlElement, each item becomes a repeated "P" element
            // directly under Project, with no wrapping list element.
            get;
            set;
        }
    }

    /// <summary>
    /// 项目ID与名称
    /// </summary>
    public class P
    {
        /// <summary>
        /// ProjectID
        /// </summary>
        [XmlElement(ElementName = "ProjectID")]
        public string ProjectID
        {
            get;
            set;
        }

        [XmlElement(ElementName = "ProjectName")]
        public string ProjectName
        {
            get;
            set;
        }
    }
}

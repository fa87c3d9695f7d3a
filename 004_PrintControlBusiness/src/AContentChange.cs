/*
 * Defines a content-to-image conversion hierarchy; ContentChange throws NotSupportedException, and
 * the XPS and PCL/PS subclasses only call that base, so each concrete call throws.
 */
using System;

namespace PrintControl.Business
{
    public abstract class AContentChange
    {
        public abstract void ContentToIMG();
    }

    public class ContentChange : AContentChange
    {
        public override void ContentToIMG()
        {
            throw new NotSupportedException();
        }
    }

    public class XPSChange : ContentChange
    {
        public override void ContentToIMG()
        {
            base.ContentToIMG();
        }
    }

    public class PCLPSChange : ContentChange
    {
        public override void ContentToIMG()
        {
            base.ContentToIMG();
        }
    }
}

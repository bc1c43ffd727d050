// Stand-in for the VSTO runtime (Microsoft.Office.Tools): only what ThisAddIn and the host call.
using System;

namespace Microsoft.Office.Tools
{
    /// <summary>The base of an add-in: the host creates it with a factory and its services, then starts it.</summary>
    public abstract class AddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected AddInBase(Word.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>The host loads the add-in.</summary>
        public void Start()
        {
            Initialize();
            FinishInitialization();
        }

        /// <summary>The host asks for the ribbon object (Office's IRibbonExtensibility).</summary>
        public object GetRibbonExtensibilityObject()
        {
            return CreateRibbonExtensibilityObject();
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual object CreateRibbonExtensibilityObject()
        {
            return null;
        }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        private readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();

        public Ribbon.RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
    }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }
    }
}

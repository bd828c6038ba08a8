// Stands in for the managed types of the visual-workflow engine that the workflow parts keep in GCHandles
// and dispose: a workflow entity, a form designer's user template, and the server-generic binders.
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes
{
    /// <summary>A workflow object the engine holds for a workflow call; disposing it releases what it holds.</summary>
    public class WrkWorkflowEntity : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace FormDesigner
{
    /// <summary>A user-designed form template the engine shows for a workflow form.</summary>
    public class UserTemplate : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace Beldevel.BRIDEVIK.PxServerGeneric
{
    /// <summary>Binds a workflow variable to a server item.</summary>
    public class PxServerGenericBinder
    {
    }

    /// <summary>The binders of one workflow.</summary>
    public class PxServerGenericBinderList : List<PxServerGenericBinder>
    {
    }
}

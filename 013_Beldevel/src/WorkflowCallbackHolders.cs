namespace Beldevel.BRIDEVIK.VisualWorkflow
{
    /// <summary>Kept alive by a GCHandle while the native workflow may call back for initialisation parameters.</summary>
    internal class InitContext
    {
        public readonly PxVisualWorkflow Owner;

        public InitContext(PxVisualWorkflow owner)
        {
            Owner = owner;
        }
    }

    /// <summary>Kept alive by a GCHandle while the native workflow may call back to set variables.</summary>
    internal class VariableSet
    {
        public readonly PxVisualWorkflow Owner;

        public VariableSet(PxVisualWorkflow owner)
        {
            Owner = owner;
        }
    }

    /// <summary>Kept alive by a GCHandle; carries the log callback the native workflow calls with its messages.</summary>
    internal unsafe class ScriptHost
    {
        public readonly Glo2Interface.LogCallback Callback;

        public ScriptHost(PxVisualWorkflow owner)
        {
            Callback = owner.LogMethodInWrapper;
        }
    }
}

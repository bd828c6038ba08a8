using System;
using System.Collections.Generic;

// The managed objects the link library keeps in its gcroot holders. Nothing here reads their members: the case details
// are only disposed when replaced (Module1.ReplaceCaseDetails), the candidates only stored.
internal class RDOCaseDetails : IDisposable
{
    public void Dispose() { }
}

// The candidate assemblies: the same list of assembly paths as 016's RDOCandidateAssemblyList, kept here so that this
// library does not depend on the RDO manager and the framework it is built on.
internal class RDOCandidates : List<string> { }

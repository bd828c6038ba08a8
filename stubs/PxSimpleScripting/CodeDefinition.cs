// Stands in for the simple-scripting library's script description: the source of one script.
namespace Beldevel.BRIDEVIK.PxSimpleScripting
{
    /// <summary>One script: its name and its source code.</summary>
    public class CodeDefinition
    {
        public string Name;
        public string Code;

        public CodeDefinition(string name, string code)
        {
            Name = name;
            Code = code;
        }
    }

    /// <summary>The assemblies a script is compiled against, by path or name.</summary>
    public class Assemblies : System.Collections.Generic.List<string>
    {
    }
}

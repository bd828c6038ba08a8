using System;
using System.IO;
using System.Linq;
using Beldevel.Reveal;
using Xunit;

namespace Scientific.Tests
{
    public class RevealTests
    {
        [Fact]
        public void ModelsAreMadeScriptedPausedAndUnloaded()
        {
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            using (var rv = new RVInterface())
            {
                Assert.True(rv.IsInitialised());
                Assert.Equal(1, rv.NewModel());
                Assert.Equal(2, rv.NewModel());

                Assert.True(rv.SaveScript(1));
                string script = Directory.GetFiles(Path.GetTempPath(), "Untitled*.rvs")
                    .Single(f => File.GetLastWriteTimeUtc(f) >= start);
                Assert.StartsWith("NEW", File.ReadAllText(script));

                rv.PauseAll();
                Assert.True(rv.UnloadModel(1));
                Assert.True(rv.UnloadModel(2));
                Assert.False(rv.UnloadModel(1));
                Assert.False(rv.SaveScript(2));
            }
        }
    }
}

/*
 * Calls report helpers of ExceptionDiagnostics and a result-tree utility by name through
 * reflection and checks the text they produce. That text covers the sender lines, the exception
 * chain, the assembly list and a comparison key.
 */
using System;
using System.Reflection;
using System.Text;
using SynoVex.Welnolia.Refonte.UserInterface;
using Xunit;

// DesktopViewModel and LabelledValue derive from WPF types and don't load under Mono; the role check the menus rest on
// (CustomPrincipal.ClientIsInRole) is tested in the Shared part's tests.
public class UserInterfaceTests
{
    /// <summary>
    /// Finds the static method by name, public or not, and invokes it without an instance.
    /// GetMethod throws AmbiguousMatchException if the name has several overloads.
    /// </summary>
    static object Call(Type type, string name, params object[] args)
        => type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args);

    [Fact]
    public void ExceptionReport_NamesTheSenderAndListsTheChainOuterFirst()
    {
        var sb = new StringBuilder();
        // A null sender is written as «null». A non-null sender adds a second line with its
        // runtime type.
        Call(typeof(ExceptionDiagnostics), "ProcessSender", sb, null);
        Call(typeof(ExceptionDiagnostics), "ProcessSender", sb, "fenêtre");
        // The second argument is null and the exception wraps a TimeoutException. The report must
        // list the outer type before the inner one and include the inner message.
        Call(typeof(ExceptionDiagnostics), "ProcessException", sb, null,
            new InvalidOperationException("échec de l'envoi", new TimeoutException("délai dépassé")));
        var report = sb.ToString();

        Assert.StartsWith("Sender: «null»." + Environment.NewLine + "Sender: fenêtre." + Environment.NewLine + "Sender type: System.String.", report);
        var outer = report.IndexOf("Exception type: System.InvalidOperationException.");
        var inner = report.IndexOf("Exception type: System.TimeoutException.");
        // Requiring outer > 0 also means the exception lines must follow the sender lines written
        // first.
        Assert.True(outer > 0 && inner > outer);
        Assert.Contains("Exception message: délai dépassé.", report);
    }

    [Fact]
    public void AssemblyList_LabelsADynamicAssembly()
    {
        // The dynamic assembly is defined in the current domain. GetAssemblies must list it as its
        // full name, runtime version and "(dynamic assembly)", separated by tabs.
        var dynamicAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("RapportDynamique"), System.Reflection.Emit.AssemblyBuilderAccess.Run);
        var sb = new StringBuilder();
        Call(typeof(ExceptionDiagnostics), "GetAssemblies", sb);

        Assert.Contains(dynamicAssembly.FullName + "\t" + dynamicAssembly.ImageRuntimeVersion + "\t(dynamic assembly)", sb.ToString());
    }

    [Fact]
    public void ContributionKey_IgnoresLanguagesExceptForTranslations()
    {
        var util = typeof(ExceptionDiagnostics).Assembly.GetType("SynoVex.Welnolia.Refonte.UserInterface.Isu.Util.ResultTreeUtil");
        // The key is built from a code, a language list and 42. Code 3 gives "3:42" whatever the
        // languages, while code 5 gives different keys for different languages.
        Func<short, short[], object> key = (code, langues) => Call(util, "CreateCompareKey", code, langues, 42);

        Assert.Equal("3:42", key(3, new short[] { 1 }));
        Assert.Equal(key(3, new short[] { 1 }), key(3, new short[] { 2 }));
        Assert.NotEqual(key(5, new short[] { 1 }), key(5, new short[] { 2 }));
    }
}

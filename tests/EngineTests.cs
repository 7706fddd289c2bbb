/*
 * Checks that Engine<T> compiles a C# source file into a loaded module. Each test writes its
 * source to a fresh temp file and loads it, then inspects the Modules list, calls members by
 * reflection, unloads the module, or expects a load to throw.
 */
using System;
using System.IO;
using ixdevel.httpd.Cryostasis;
using Xunit;

public class EngineTests
{
	/// <summary>
	/// The unused local makes the compiler raise a warning, which must not stop loading.
	/// DataRequest stores the request so it can be read back through Last.
	/// </summary>
	const string Module = @"using ixdevel.httpd.Cryostasis;
public class Echo : API {
	public int Add(int a, int b) { int unused = 0; return a + b; }
	string last;
	public override string Name { get { return ""echo""; } }
	public override string Summary { get { return """"; } }
	public override string Help { get { return """"; } }
	public override void DataRequest(string Request) { last = Request; }
	public string Last() { return last; }
}";

	static string ScriptFile(string code)
	{
		// A Guid file name keeps the tests' sources from colliding.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cs");
		File.WriteAllText(file, code);
		return file;
	}

	[Fact]
	public void LoadsAModuleWithAWarning()
	{
		var engine = new Engine<API>();
		string file = ScriptFile(Module);
		Script module = engine.LoadModule(file);
		// Assert.Single returns the only element, so Modules must hold exactly the returned
		// module.
		Assert.Same(module, Assert.Single(engine.Modules));
		Assert.Equal(Path.GetFileName(file), module.FileName);
		Assert.Same(module.GetType().Assembly, module.CompiledAssembly);
	}

	[Fact]
	public void CallsAModuleByName()
	{
		var module = (API)new Engine<API>().LoadModule(ScriptFile(Module));
		Assert.Equal(5, module.InvokeMethod("Add", 2, 3));
		Assert.Equal("echo", module.Name);
		module.DataRequest("GET /");
		Assert.Equal("GET /", module.InvokeMethod("Last"));
	}

	[Fact]
	public void UnloadsAModule()
	{
		var engine = new Engine<API>();
		engine.UnloadModule(engine.LoadModule(ScriptFile(Module)));
		Assert.Empty(engine.Modules);
	}

	[Fact]
	public void RefusesWhatIsNoModule()
	{
		var error = Assert.Throws<Exception>(() => new Engine<API>().LoadModule(ScriptFile("public class Broken {\n int x = ; }")));
		Assert.Matches(@"Error compiling: Error:.+ \| 2,\d+", error.Message);
		Assert.Throws<Exception>(() => new Engine<object>().LoadModule(ScriptFile(Module)));
		Assert.Throws<Exception>(() => new Engine<API>().LoadModule(ScriptFile("public class Plain {}")));
	}
}

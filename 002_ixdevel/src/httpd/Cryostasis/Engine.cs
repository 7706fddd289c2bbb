using System;
using System.Collections.ObjectModel;
using System.IO;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text;

namespace ixdevel.httpd.Cryostasis
{
	/// <summary>
	/// Base of every module the Engine loads; FileName and CompiledAssembly are filled in by the
	/// Engine after the instance is created.
	/// </summary>
	public class Script
	{
		private string _fileName;
		private Assembly _compiledAssembly;
		
		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName = value;
			}
		}
		
		public Assembly CompiledAssembly
		{
			get
			{
				return _compiledAssembly;
			}
			set
			{
				_compiledAssembly = value;
			}
		}
		
		public object InvokeMethod(string method, params object[] args)
		{
			// Looks the method up on the runtime type, so subclasses defined in compiled scripts
			// can be called by name; a missing name throws MissingMethodException.
			return GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, this, args);
		}
	}
	
	
	public class Engine<T>
	{
		private Collection<Script> _Modules = new Collection<Script>();
		
		public Collection<Script> Modules
		{
			get
			{
				return _Modules;
			}
		}

		/// <exception cref="Exception">When DLL is unable to be compiled</exception>
		public Script LoadModule(string file, params string[] sdkfiles)
		{
			// Only the direct base is checked, so T must derive straight from Script; a type two
			// levels down is rejected.
			Type isCompatible = typeof(T);
			if (isCompatible.BaseType != typeof(Script))
			{
				throw(new Exception("You object must inherit from Script!"));
			}
			
			FileInfo InputFileInfo = new FileInfo(file);
			Console.WriteLine("Loading and compiling " + InputFileInfo.Name);
			// The compiler is picked from the file extension, so the source file needs an
			// extension a CodeDOM provider is registered for.
			var provider = CodeDomProvider.CreateProvider(CodeDomProvider.GetLanguageFromExtension(InputFileInfo.Extension));

			CompilerParameters cp = new CompilerParameters();
			cp.GenerateInMemory = true;
			
			// The assembly's file path lets scripts use this assembly's types.
			string executingAssemblyPath = GetType().Assembly.Location;
			cp.ReferencedAssemblies.Add(executingAssemblyPath);
			cp.ReferencedAssemblies.AddRange(sdkfiles);
			cp.ReferencedAssemblies.Add("System.dll");
			cp.ReferencedAssemblies.Add("System.Xml.dll");
            cp.ReferencedAssemblies.Add("System.Data.dll");
			
			CompilerResults cr = provider.CompileAssemblyFromFile(cp, file);
			// Warnings are also in Errors; only real errors make the load fail.
			if (cr.Errors.HasErrors)
			{
				StringBuilder errorMessage = new StringBuilder();
				foreach (CompilerError error in cr.Errors)
				{
					errorMessage.AppendLine("Error:" + error.ErrorText + " | " + error.Line + "," + error.Column);
				}
				throw(new Exception("Error compiling: " + errorMessage.ToString()));
			}
			
			// The first type that can be built with no arguments and is a T becomes the
			// module; types whose constructor throws are skipped, and the error is kept as the cause.
			Exception createError = null;
			foreach (Type obj in cr.CompiledAssembly.GetTypes())
			{
				try
				{
					object myParser = Activator.CreateInstance(obj);
					if (myParser is T)
					{
						Modules.Add((Script)myParser);
						Modules[Modules.Count - 1].FileName = InputFileInfo.Name;
						Modules[Modules.Count - 1].CompiledAssembly = cr.CompiledAssembly;
						Console.WriteLine("Loading of " + InputFileInfo.Name + " completed!");
						return Modules[Modules.Count - 1];
					}
				}
				catch(TargetInvocationException ex)
				{
					createError = ex.InnerException;
				}
				catch(Exception)
				{
				}
			}

            // Reached when no type in the script yields a T instance, for example if all of
            // them are abstract.
            throw(new Exception("No module could be created from " + InputFileInfo.Name, createError));
		}

		/// <summary>
		/// Unloads the module
		/// </summary>
		/// <param name="scrp"></param>
		public void UnloadModule(Script scrp)
		{
			// Breaking right after Remove avoids the exception a changed collection raises while
			// being enumerated.
			foreach (Script s in _Modules)
			{
				if (s == scrp)
				{
					_Modules.Remove(scrp);
					break;
				}
			}
			// The compiled assembly remains loaded in the AppDomain, so collecting frees only the
			// instance, not the code.
			System.GC.Collect();
		}
		
	}


	/// <summary>
	/// Templete class for creating a API
	/// </summary>
	public abstract class API : Script
	{
		/// <summary>
		/// Name of the API
		/// </summary>
		public abstract string Name
		{
			get;
		}

		/// <summary>
		/// Summary of the API
		/// </summary>
		public abstract string Summary
		{
			get;
		}

		/// <summary>
		/// Help of the API
		/// </summary>
		public abstract string Help
		{
			get;
		}

		/// <summary>
		///  Handles a data request
		/// </summary>
		/// <param name="Request"></param>
		public abstract void DataRequest(string Request);
	}
}

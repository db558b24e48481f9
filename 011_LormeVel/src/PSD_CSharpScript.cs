/*
 * Builds C# source as a string and compiles and runs it in memory with CodeDom. The constructor
 * writes using lines and opens namespace PSD_SCRIPT and class PSD_ScriptClass. SCR_LoadScriptFile
 * or SCR_AddScriptContent then appends the script body and closes both. The expected order is
 * construct, add content once, CS_Compile, then CS_Execute, which calls a static Main(tcp, psd) in
 * the compiled public classes. CS_CompileAndRun is separate and uses its own provider and
 * references.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LormeVel
{
    public class PSD_CSharpScript
    {
        CodeDomProvider codeDomProvider;
        CompilerParameters compilerParameters;
        CompilerResults compilerResults;
        MethodInfo methodInfo;

        string ScriptFilePath;
        string TheScript;
        string compilerERROR;
        /// <summary>
        /// Errors also holds warnings, so a script with only warnings reports false here.
        /// </summary>
        public bool Compile_OK { get { if (compilerResults == null) return (false); return (compilerResults.Errors.Count == 0); } }
         
        public PSD_CSharpScript()
        {
            SCR_AddLine_using("System");
            SCR_AddLine_using("System.IO");
            SCR_AddLine_using("System.Collections.Generic");
            SCR_AddLine_using("System.Windows.Forms");
            SCR_AddLine_using("System.Diagnostics");
            SCR_AddLine_using("DorveRel");
            SCR_AddLine_using("LormeVel");
            SCR_AddLine("");
        
            SCR_AddLine("namespace PSD_SCRIPT");
            SCR_AddLine("{");
            SCR_AddLine("public class PSD_ScriptClass");
            SCR_AddLine("{");

            CS_BuildCompiler();

        }

        /// <summary>
        /// TheScript starts null; string.Format treats a null argument as empty, so the first call
        /// yields just "using System;" and a newline.
        /// </summary>
        private void SCR_AddLine_using(string usingline)
        {
            TheScript = string.Format("{1}using {2};{0}",Environment.NewLine,TheScript, usingline);
        }

        private void SCR_AddLine(string line)
        {
            TheScript = string.Format("{1}{2}{0}", Environment.NewLine, TheScript, line);
        }

        /// <summary>
        /// Returns false in every case. A missing file leaves the source without its closing
        /// braces.
        /// </summary>
        public bool SCR_LoadScriptFile(string filepath)
        {
            if (File.Exists(filepath))
            {
                ScriptFilePath = filepath;
                SCR_AddScriptContent(File.ReadAllText(filepath));
            }
            return (false);
           
        }
        /// <summary>
        /// The content is placed inside PSD_ScriptClass, and "} }" closes the class and the
        /// namespace. Each call appends another closing pair, so it is called once per script.
        /// </summary>
        public void SCR_AddScriptContent(string scrcontent)
        {
            SCR_AddLine(scrcontent);
            SCR_AddLine("} }"); //end class
        }

     

        

        /// <summary>
        /// Assemblies are referenced by file name, and the result is loaded in memory, not written
        /// as an executable.
        /// </summary>
        private bool CS_BuildCompiler()
        {
            codeDomProvider = CodeDomProvider.CreateProvider("C#");
            compilerParameters = new CompilerParameters();
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            compilerParameters.ReferencedAssemblies.Add("LormeVel.dll");
            compilerParameters.ReferencedAssemblies.Add("DorveRel.dll");
            compilerParameters.TempFiles.KeepFiles = false;
            compilerParameters.GenerateExecutable = false;
            compilerParameters.GenerateInMemory = true;

            return (true);
        }

       

         
        /// <summary>
        /// Affects only compiles run after this call.
        /// </summary>
        public bool CS_Add_Assembly(string assemblyname)
        {
            if (compilerParameters == null) return (false);
            compilerParameters.ReferencedAssemblies.Add(assemblyname);
            return (true);
        }
        /// <summary>
        /// Counts warnings as failures as well as errors, because Errors holds both.
        /// </summary>
        public bool CS_Compile()
        {
            DorveRel.PSD_core.GUI_SetStatusGUI1("Compiling ...");

           
            compilerResults = codeDomProvider.CompileAssemblyFromSource(compilerParameters, TheScript);
            return (compilerResults.Errors.Count < 1);
        }

        /// <summary>
        /// Compiles the given text instead of TheScript, yet CS_Execute still checks TheScript for
        /// null.
        /// </summary>
        public bool CS_Compile(string scripttext)
        {
                
            compilerResults = codeDomProvider.CompileAssemblyFromSource(compilerParameters, scripttext);
            return (compilerResults.Errors.Count < 1);
        }

        /// <summary>
        /// Needs a prior compile. Each public class is searched for a public method named Main,
        /// which is invoked with no instance, so it must be static and take (PSD_Tcp_Core,
        /// PSD_Online_Identification). The first public class without Main returns false after the
        /// Main methods of earlier classes have run. Exceptions thrown by Main come back wrapped in
        /// TargetInvocationException.
        /// </summary>
        public bool CS_Execute(PSD_Tcp_Core tcp, DorveRel.PSD_Online_Identification psd)
        {
            

            
            if (TheScript==null) return (false);
            if (compilerResults.Errors.Count > 0)
            {
                return (false);
            }
            else
            {
                foreach (Type type in compilerResults.CompiledAssembly.GetTypes())
                {
                    if (!type.IsClass) continue;
                    if (type.IsNotPublic) continue;

                    methodInfo = type.GetMethod("Main");
                    if (methodInfo != null)
                    {
                        object[] methodInput = new object[2] {tcp, psd}; 
                        methodInfo.Invoke(null,methodInput);
                    }
                    else
                    {
                        return (false);
                    }
                }

                return (true);
            }


        }
        public string TheScriptText { get { return(TheScript); } }

        public string GetCompileErrors()
        {
            return (compilerERROR);
        }

        /// <summary>
        /// References only System and Windows Forms, creates RS_Scripttest.ScriptClass and calls
        /// its parameterless DoScript; DoScript's return value is discarded. On compile errors
        /// every compiler output line is shown in a message box.
        /// </summary>
        public bool CS_CompileAndRun(string thescript)
        {
           
            CodeDomProvider CSharpProvider = CodeDomProvider.CreateProvider("CSharp");

            //You can now compile Csharp code in-memory. The below code shows how you can go about this.
            CompilerParameters compilerParams = new CompilerParameters();
            compilerParams.ReferencedAssemblies.Add("System.dll");
            compilerParams.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            compilerParams.GenerateExecutable = false;
            compilerParams.GenerateInMemory = true;
            CompilerResults compilerRes = CSharpProvider.CompileAssemblyFromSource(compilerParams, thescript);
            
            
            if (compilerRes.Errors.HasErrors)
            {
                string text="";
                foreach (var s in compilerRes.Output)
	            {
                    text += String.Format("{0}{1}", s, Environment.NewLine);
                           
	            }
                MessageBox.Show(text, "Sript compilation failed");
                return (false);
            }
            Assembly assembly = compilerRes.CompiledAssembly;
            //create an instance of the "ScriptClass" class.
            object scriptInst = assembly.CreateInstance("RS_Scripttest.ScriptClass");
            Type classType = scriptInst.GetType();
            MethodInfo methodInfo = classType.GetMethod("DoScript");
            //invoke the "DoScript" method from the "ScriptClass"
            object ret = methodInfo.Invoke(scriptInst, new object[] { });
            return (true);
        }


        /// <summary>
        /// Uses HasErrors, which ignores warnings, so a warnings-only result reports "No compiling
        /// errors". Otherwise the text begins with the script path and lists every output line.
        /// </summary>
        public string CS_GetCompilerErrors()
        {
            string nl = Environment.NewLine;
            string cmpilerror = "No compiling errors";

            if (compilerResults != null)
            {
                if (compilerResults.Errors.HasErrors)
                {
                    cmpilerror = string.Format("script: {1} {0}",nl, ScriptFilePath );

                    foreach (var s in compilerResults.Output)
                    {
                        cmpilerror += String.Format("{0}{1}", s, Environment.NewLine);

                    }
                }
            }

            return (cmpilerror);
        }

    }

}

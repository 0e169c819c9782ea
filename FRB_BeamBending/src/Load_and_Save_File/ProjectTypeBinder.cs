using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;

namespace FRB_BeamBending.Load_and_Save_File
{
    /// <summary>
    /// Lets an opened file build only the data classes of the programs whose assemblies it is
    /// given (the shear program's data holds the bending program's MaterialFRP), and the
    /// Visibility values they hold. A file that names any other type is refused before that type
    /// is built, so opening it runs no code of the file's choosing. Both programs open through it.
    /// </summary>
    public class ProjectTypeBinder : SerializationBinder
    {
        private readonly Assembly[] Programs;

        public ProjectTypeBinder(params Assembly[] Programs)
        {
            this.Programs = Programs;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            string name = new AssemblyName(assemblyName).Name;
            Type type = null;
            foreach (Assembly Program in Programs)
                if (name == Program.GetName().Name) type = Program.GetType(typeName);
            if (name == typeof(Visibility).Assembly.GetName().Name && typeName == typeof(Visibility).FullName) type = typeof(Visibility);

            if (type == null) throw new SerializationException("The file is not a project of this program: it holds " + typeName + ".");
            return type;
        }
    }
}

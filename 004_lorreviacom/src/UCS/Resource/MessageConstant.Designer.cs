#pragma warning disable 1591

namespace lorrevia.com.UCS.Resource {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o seu arquivo .ResX e execute ResGen
    // novamente com a opção /str ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MessageConstant {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageConstant() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.UCS.Resource.MessageConstant", typeof(MessageConstant).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string msg0000_000_X_Body {
            get {
                return ResourceManager.GetString("msg0000_000_X_Body", resourceCulture);
            }
        }
        
        internal static string msg0000_000_X_Subject {
            get {
                return ResourceManager.GetString("msg0000_000_X_Subject", resourceCulture);
            }
        }
        
        internal static string msg0000_000_X_Title {
            get {
                return ResourceManager.GetString("msg0000_000_X_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_010_A_Body {
            get {
                return ResourceManager.GetString("msg0010_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_010_A_Title {
            get {
                return ResourceManager.GetString("msg0010_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_010_B_Body {
            get {
                return ResourceManager.GetString("msg0010_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0010_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_010_B_Title {
            get {
                return ResourceManager.GetString("msg0010_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_010_C_Body {
            get {
                return ResourceManager.GetString("msg0010_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0010_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_010_C_Title {
            get {
                return ResourceManager.GetString("msg0010_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_010_D_Body {
            get {
                return ResourceManager.GetString("msg0010_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0010_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_010_D_Title {
            get {
                return ResourceManager.GetString("msg0010_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_011_A_Body {
            get {
                return ResourceManager.GetString("msg0010_011_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_011_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_011_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_011_A_Title {
            get {
                return ResourceManager.GetString("msg0010_011_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_020_A_Body {
            get {
                return ResourceManager.GetString("msg0010_020_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_020_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_020_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_020_A_Title {
            get {
                return ResourceManager.GetString("msg0010_020_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_020_B_Body {
            get {
                return ResourceManager.GetString("msg0010_020_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_020_B_Subject {
            get {
                return ResourceManager.GetString("msg0010_020_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_020_B_Title {
            get {
                return ResourceManager.GetString("msg0010_020_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_020_C_Body {
            get {
                return ResourceManager.GetString("msg0010_020_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_020_C_Subject {
            get {
                return ResourceManager.GetString("msg0010_020_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_020_C_Title {
            get {
                return ResourceManager.GetString("msg0010_020_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_020_D_Body {
            get {
                return ResourceManager.GetString("msg0010_020_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_020_D_Subject {
            get {
                return ResourceManager.GetString("msg0010_020_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_020_D_Title {
            get {
                return ResourceManager.GetString("msg0010_020_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_021_A_Body {
            get {
                return ResourceManager.GetString("msg0010_021_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_021_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_021_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_021_A_Title {
            get {
                return ResourceManager.GetString("msg0010_021_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_030_A_Body {
            get {
                return ResourceManager.GetString("msg0010_030_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_030_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_030_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_030_A_Title {
            get {
                return ResourceManager.GetString("msg0010_030_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_030_B_Body {
            get {
                return ResourceManager.GetString("msg0010_030_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_030_B_Subject {
            get {
                return ResourceManager.GetString("msg0010_030_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_030_B_Title {
            get {
                return ResourceManager.GetString("msg0010_030_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_030_C_Body {
            get {
                return ResourceManager.GetString("msg0010_030_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_030_C_Subject {
            get {
                return ResourceManager.GetString("msg0010_030_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_030_C_Title {
            get {
                return ResourceManager.GetString("msg0010_030_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_030_D_Body {
            get {
                return ResourceManager.GetString("msg0010_030_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_030_D_Subject {
            get {
                return ResourceManager.GetString("msg0010_030_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_030_D_Title {
            get {
                return ResourceManager.GetString("msg0010_030_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_031_A_Body {
            get {
                return ResourceManager.GetString("msg0010_031_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_031_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_031_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_031_A_Title {
            get {
                return ResourceManager.GetString("msg0010_031_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_900_A_Body {
            get {
                return ResourceManager.GetString("msg0010_900_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_900_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_900_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_900_A_Title {
            get {
                return ResourceManager.GetString("msg0010_900_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_900_B_Body {
            get {
                return ResourceManager.GetString("msg0010_900_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_900_B_Subject {
            get {
                return ResourceManager.GetString("msg0010_900_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_900_B_Title {
            get {
                return ResourceManager.GetString("msg0010_900_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_900_C_Body {
            get {
                return ResourceManager.GetString("msg0010_900_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_900_C_Subject {
            get {
                return ResourceManager.GetString("msg0010_900_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_900_C_Title {
            get {
                return ResourceManager.GetString("msg0010_900_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_900_D_Body {
            get {
                return ResourceManager.GetString("msg0010_900_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_900_D_Subject {
            get {
                return ResourceManager.GetString("msg0010_900_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_900_D_Title {
            get {
                return ResourceManager.GetString("msg0010_900_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_910_A_Body {
            get {
                return ResourceManager.GetString("msg0010_910_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_910_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_910_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_910_A_Title {
            get {
                return ResourceManager.GetString("msg0010_910_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_910_B_Body {
            get {
                return ResourceManager.GetString("msg0010_910_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_910_B_Subject {
            get {
                return ResourceManager.GetString("msg0010_910_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_910_B_Title {
            get {
                return ResourceManager.GetString("msg0010_910_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_910_C_Body {
            get {
                return ResourceManager.GetString("msg0010_910_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_910_C_Subject {
            get {
                return ResourceManager.GetString("msg0010_910_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_910_C_Title {
            get {
                return ResourceManager.GetString("msg0010_910_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_910_D_Body {
            get {
                return ResourceManager.GetString("msg0010_910_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_910_D_Subject {
            get {
                return ResourceManager.GetString("msg0010_910_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_910_D_Title {
            get {
                return ResourceManager.GetString("msg0010_910_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_920_A_Body {
            get {
                return ResourceManager.GetString("msg0010_920_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_920_A_Subject {
            get {
                return ResourceManager.GetString("msg0010_920_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_920_A_Title {
            get {
                return ResourceManager.GetString("msg0010_920_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_920_B_Body {
            get {
                return ResourceManager.GetString("msg0010_920_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_920_B_Subject {
            get {
                return ResourceManager.GetString("msg0010_920_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_920_B_Title {
            get {
                return ResourceManager.GetString("msg0010_920_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_920_C_Body {
            get {
                return ResourceManager.GetString("msg0010_920_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_920_C_Subject {
            get {
                return ResourceManager.GetString("msg0010_920_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_920_C_Title {
            get {
                return ResourceManager.GetString("msg0010_920_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0010_920_D_Body {
            get {
                return ResourceManager.GetString("msg0010_920_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0010_920_D_Subject {
            get {
                return ResourceManager.GetString("msg0010_920_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0010_920_D_Title {
            get {
                return ResourceManager.GetString("msg0010_920_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0020_010_A_Body {
            get {
                return ResourceManager.GetString("msg0020_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0020_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0020_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0020_010_A_Title {
            get {
                return ResourceManager.GetString("msg0020_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0020_020_A_Body {
            get {
                return ResourceManager.GetString("msg0020_020_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0020_020_A_Subject {
            get {
                return ResourceManager.GetString("msg0020_020_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0020_020_A_Title {
            get {
                return ResourceManager.GetString("msg0020_020_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0030_010_A_Body {
            get {
                return ResourceManager.GetString("msg0030_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0030_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0030_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0030_010_A_Title {
            get {
                return ResourceManager.GetString("msg0030_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0030_010_B_Body {
            get {
                return ResourceManager.GetString("msg0030_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0030_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0030_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0030_010_B_Title {
            get {
                return ResourceManager.GetString("msg0030_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0030_010_C_Body {
            get {
                return ResourceManager.GetString("msg0030_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0030_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0030_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0030_010_C_Title {
            get {
                return ResourceManager.GetString("msg0030_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0030_010_D_Body {
            get {
                return ResourceManager.GetString("msg0030_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0030_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0030_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0030_010_D_Title {
            get {
                return ResourceManager.GetString("msg0030_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0040_010_A_Body {
            get {
                return ResourceManager.GetString("msg0040_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0040_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0040_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0040_010_A_Title {
            get {
                return ResourceManager.GetString("msg0040_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0040_010_B_Body {
            get {
                return ResourceManager.GetString("msg0040_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0040_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0040_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0040_010_B_Title {
            get {
                return ResourceManager.GetString("msg0040_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0050_010_A_Body {
            get {
                return ResourceManager.GetString("msg0050_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0050_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0050_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0050_010_A_Title {
            get {
                return ResourceManager.GetString("msg0050_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0050_010_B_Body {
            get {
                return ResourceManager.GetString("msg0050_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0050_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0050_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0050_010_B_Title {
            get {
                return ResourceManager.GetString("msg0050_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0060_010_A_Body {
            get {
                return ResourceManager.GetString("msg0060_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0060_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0060_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0060_010_A_Title {
            get {
                return ResourceManager.GetString("msg0060_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0060_010_B_Body {
            get {
                return ResourceManager.GetString("msg0060_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0060_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0060_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0060_010_B_Title {
            get {
                return ResourceManager.GetString("msg0060_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0060_010_C_Body {
            get {
                return ResourceManager.GetString("msg0060_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0060_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0060_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0060_010_C_Title {
            get {
                return ResourceManager.GetString("msg0060_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0060_010_D_Body {
            get {
                return ResourceManager.GetString("msg0060_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0060_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0060_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0060_010_D_Title {
            get {
                return ResourceManager.GetString("msg0060_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0070_010_A_Body {
            get {
                return ResourceManager.GetString("msg0070_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0070_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0070_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0070_010_A_Title {
            get {
                return ResourceManager.GetString("msg0070_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0070_010_B_Body {
            get {
                return ResourceManager.GetString("msg0070_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0070_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0070_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0070_010_B_Title {
            get {
                return ResourceManager.GetString("msg0070_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0070_010_C_Body {
            get {
                return ResourceManager.GetString("msg0070_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0070_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0070_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0070_010_C_Title {
            get {
                return ResourceManager.GetString("msg0070_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0070_010_D_Body {
            get {
                return ResourceManager.GetString("msg0070_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0070_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0070_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0070_010_D_Title {
            get {
                return ResourceManager.GetString("msg0070_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0080_010_A_Body {
            get {
                return ResourceManager.GetString("msg0080_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0080_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0080_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0080_010_A_Title {
            get {
                return ResourceManager.GetString("msg0080_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0080_010_B_Body {
            get {
                return ResourceManager.GetString("msg0080_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0080_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0080_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0080_010_B_Title {
            get {
                return ResourceManager.GetString("msg0080_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0080_010_C_Body {
            get {
                return ResourceManager.GetString("msg0080_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0080_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0080_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0080_010_C_Title {
            get {
                return ResourceManager.GetString("msg0080_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0080_010_D_Body {
            get {
                return ResourceManager.GetString("msg0080_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0080_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0080_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0080_010_D_Title {
            get {
                return ResourceManager.GetString("msg0080_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0090_010_A_Body {
            get {
                return ResourceManager.GetString("msg0090_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0090_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0090_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0090_010_A_Title {
            get {
                return ResourceManager.GetString("msg0090_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0090_010_B_Body {
            get {
                return ResourceManager.GetString("msg0090_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0090_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0090_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0090_010_B_Title {
            get {
                return ResourceManager.GetString("msg0090_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0090_010_C_Body {
            get {
                return ResourceManager.GetString("msg0090_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0090_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0090_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0090_010_C_Title {
            get {
                return ResourceManager.GetString("msg0090_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0090_010_D_Body {
            get {
                return ResourceManager.GetString("msg0090_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0090_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0090_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0090_010_D_Title {
            get {
                return ResourceManager.GetString("msg0090_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0100_010_A_Body {
            get {
                return ResourceManager.GetString("msg0100_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0100_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0100_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0100_010_A_Title {
            get {
                return ResourceManager.GetString("msg0100_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0110_010_A_Body {
            get {
                return ResourceManager.GetString("msg0110_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0110_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0110_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0110_010_A_Title {
            get {
                return ResourceManager.GetString("msg0110_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0110_020_A_Body {
            get {
                return ResourceManager.GetString("msg0110_020_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0110_020_A_Subject {
            get {
                return ResourceManager.GetString("msg0110_020_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0110_020_A_Title {
            get {
                return ResourceManager.GetString("msg0110_020_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0110_030_C_Body {
            get {
                return ResourceManager.GetString("msg0110_030_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0110_030_C_Subject {
            get {
                return ResourceManager.GetString("msg0110_030_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0110_030_C_Title {
            get {
                return ResourceManager.GetString("msg0110_030_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0110_040_C_Body {
            get {
                return ResourceManager.GetString("msg0110_040_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0110_040_C_Subject {
            get {
                return ResourceManager.GetString("msg0110_040_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0110_040_C_Title {
            get {
                return ResourceManager.GetString("msg0110_040_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0110_050_D_Body {
            get {
                return ResourceManager.GetString("msg0110_050_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0110_050_D_Subject {
            get {
                return ResourceManager.GetString("msg0110_050_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0110_050_D_Title {
            get {
                return ResourceManager.GetString("msg0110_050_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0110_060_D_Body {
            get {
                return ResourceManager.GetString("msg0110_060_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0110_060_D_Subject {
            get {
                return ResourceManager.GetString("msg0110_060_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0110_060_D_Title {
            get {
                return ResourceManager.GetString("msg0110_060_D_Title", resourceCulture);
            }
        }
        
        internal static string msg0120_010_A_Body {
            get {
                return ResourceManager.GetString("msg0120_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0120_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0120_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0120_010_A_Title {
            get {
                return ResourceManager.GetString("msg0120_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0120_010_B_Body {
            get {
                return ResourceManager.GetString("msg0120_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0120_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0120_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0120_010_B_Title {
            get {
                return ResourceManager.GetString("msg0120_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0130_010_A_Body {
            get {
                return ResourceManager.GetString("msg0130_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0130_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0130_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0130_010_A_Title {
            get {
                return ResourceManager.GetString("msg0130_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0130_010_B_Body {
            get {
                return ResourceManager.GetString("msg0130_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0130_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0130_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0130_010_B_Title {
            get {
                return ResourceManager.GetString("msg0130_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0200_010_A_Body {
            get {
                return ResourceManager.GetString("msg0200_010_A_Body", resourceCulture);
            }
        }
        
        internal static string msg0200_010_A_Subject {
            get {
                return ResourceManager.GetString("msg0200_010_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg0200_010_A_Title {
            get {
                return ResourceManager.GetString("msg0200_010_A_Title", resourceCulture);
            }
        }
        
        internal static string msg0200_010_B_Body {
            get {
                return ResourceManager.GetString("msg0200_010_B_Body", resourceCulture);
            }
        }
        
        internal static string msg0200_010_B_Subject {
            get {
                return ResourceManager.GetString("msg0200_010_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg0200_010_B_Title {
            get {
                return ResourceManager.GetString("msg0200_010_B_Title", resourceCulture);
            }
        }
        
        internal static string msg0200_010_C_Body {
            get {
                return ResourceManager.GetString("msg0200_010_C_Body", resourceCulture);
            }
        }
        
        internal static string msg0200_010_C_Subject {
            get {
                return ResourceManager.GetString("msg0200_010_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg0200_010_C_Title {
            get {
                return ResourceManager.GetString("msg0200_010_C_Title", resourceCulture);
            }
        }
        
        internal static string msg0200_010_D_Body {
            get {
                return ResourceManager.GetString("msg0200_010_D_Body", resourceCulture);
            }
        }
        
        internal static string msg0200_010_D_Subject {
            get {
                return ResourceManager.GetString("msg0200_010_D_Subject", resourceCulture);
            }
        }
        
        internal static string msg0200_010_D_Title {
            get {
                return ResourceManager.GetString("msg0200_010_D_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_100_C_Body {
            get {
                return ResourceManager.GetString("msg9901_100_C_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_100_C_Subject {
            get {
                return ResourceManager.GetString("msg9901_100_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_100_C_Title {
            get {
                return ResourceManager.GetString("msg9901_100_C_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_200_A_Body {
            get {
                return ResourceManager.GetString("msg9901_200_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_200_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_200_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_200_A_Title {
            get {
                return ResourceManager.GetString("msg9901_200_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_210_A_Body {
            get {
                return ResourceManager.GetString("msg9901_210_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_210_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_210_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_210_A_Title {
            get {
                return ResourceManager.GetString("msg9901_210_A_Title", resourceCulture);
            }
        }

        
        internal static string msg9901_300_A_Body {
            get {
                return ResourceManager.GetString("msg9901_300_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_300_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_300_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_300_A_Title {
            get {
                return ResourceManager.GetString("msg9901_300_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_300_B_Body {
            get {
                return ResourceManager.GetString("msg9901_300_B_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_300_B_Subject {
            get {
                return ResourceManager.GetString("msg9901_300_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_300_B_Title {
            get {
                return ResourceManager.GetString("msg9901_300_B_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_400_A_Body {
            get {
                return ResourceManager.GetString("msg9901_400_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_400_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_400_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_400_A_Title {
            get {
                return ResourceManager.GetString("msg9901_400_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_410_A_Body {
            get {
                return ResourceManager.GetString("msg9901_410_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_410_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_410_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_410_A_Title {
            get {
                return ResourceManager.GetString("msg9901_410_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_500_A_Body {
            get {
                return ResourceManager.GetString("msg9901_500_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_500_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_500_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_500_A_Title {
            get {
                return ResourceManager.GetString("msg9901_500_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_600_A_Body {
            get {
                return ResourceManager.GetString("msg9901_600_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_600_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_600_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_600_A_Title {
            get {
                return ResourceManager.GetString("msg9901_600_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_600_B_Body {
            get {
                return ResourceManager.GetString("msg9901_600_B_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_600_B_Subject {
            get {
                return ResourceManager.GetString("msg9901_600_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_600_B_Title {
            get {
                return ResourceManager.GetString("msg9901_600_B_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_601_A_Body {
            get {
                return ResourceManager.GetString("msg9901_601_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_601_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_601_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_601_A_Title {
            get {
                return ResourceManager.GetString("msg9901_601_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_601_B_Body {
            get {
                return ResourceManager.GetString("msg9901_601_B_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_601_B_Subject {
            get {
                return ResourceManager.GetString("msg9901_601_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_601_B_Title {
            get {
                return ResourceManager.GetString("msg9901_601_B_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_610_A_Body {
            get {
                return ResourceManager.GetString("msg9901_610_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_610_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_610_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_610_A_Title {
            get {
                return ResourceManager.GetString("msg9901_610_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_620_A_Body {
            get {
                return ResourceManager.GetString("msg9901_620_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_620_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_620_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_620_A_Title {
            get {
                return ResourceManager.GetString("msg9901_620_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_630_A_Body {
            get {
                return ResourceManager.GetString("msg9901_630_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_630_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_630_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_630_A_Title {
            get {
                return ResourceManager.GetString("msg9901_630_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_631_C_Body {
            get {
                return ResourceManager.GetString("msg9901_631_C_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_631_C_Subject {
            get {
                return ResourceManager.GetString("msg9901_631_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_631_C_Title {
            get {
                return ResourceManager.GetString("msg9901_631_C_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_632_A_Body {
            get {
                return ResourceManager.GetString("msg9901_632_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_632_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_632_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_632_A_Title {
            get {
                return ResourceManager.GetString("msg9901_632_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_640_A_Body {
            get {
                return ResourceManager.GetString("msg9901_640_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_640_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_640_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_640_A_Title {
            get {
                return ResourceManager.GetString("msg9901_640_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_690_B_Body {
            get {
                return ResourceManager.GetString("msg9901_690_B_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_690_B_Subject {
            get {
                return ResourceManager.GetString("msg9901_690_B_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_690_B_Title {
            get {
                return ResourceManager.GetString("msg9901_690_B_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_691_A_Body {
            get {
                return ResourceManager.GetString("msg9901_691_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_691_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_691_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_691_A_Title {
            get {
                return ResourceManager.GetString("msg9901_691_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_900_A_Body {
            get {
                return ResourceManager.GetString("msg9901_900_A_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_900_A_Subject {
            get {
                return ResourceManager.GetString("msg9901_900_A_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_900_A_Title {
            get {
                return ResourceManager.GetString("msg9901_900_A_Title", resourceCulture);
            }
        }
        
        internal static string msg9901_901_C_Body {
            get {
                return ResourceManager.GetString("msg9901_901_C_Body", resourceCulture);
            }
        }
        
        internal static string msg9901_901_C_Subject {
            get {
                return ResourceManager.GetString("msg9901_901_C_Subject", resourceCulture);
            }
        }
        
        internal static string msg9901_901_C_Title {
            get {
                return ResourceManager.GetString("msg9901_901_C_Title", resourceCulture);
            }
        }

    }
}

#pragma warning restore 1591

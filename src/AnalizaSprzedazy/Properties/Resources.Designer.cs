namespace AnalizaSprzedazy.Properties {
    /// <summary>
    ///   Klasa zasobu wymagająca silnego typowania do wyszukiwania zlokalizowanych ciągów itp.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana przez klasę StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć członka, edytuj plik .ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AnalizaSprzedazy.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej klasy zasobu wymagającego silnego typowania.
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
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap check {
            get {
                object obj = ResourceManager.GetObject("check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap csv {
            get {
                object obj = ResourceManager.GetObject("csv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap drukdopdf {
            get {
                object obj = ResourceManager.GetObject("drukdopdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap folder_history {
            get {
                object obj = ResourceManager.GetObject("folder_history", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap html {
            get {
                object obj = ResourceManager.GetObject("html", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap kopia {
            get {
                object obj = ResourceManager.GetObject("kopia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap oprogramie {
            get {
                object obj = ResourceManager.GetObject("oprogramie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap otworz {
            get {
                object obj = ResourceManager.GetObject("otworz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pdf {
            get {
                object obj = ResourceManager.GetObject("pdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap polacz {
            get {
                object obj = ResourceManager.GetObject("polacz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pomoc {
            get {
                object obj = ResourceManager.GetObject("pomoc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap print_button {
            get {
                object obj = ResourceManager.GetObject("print-button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer {
            get {
                object obj = ResourceManager.GetObject("printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer1 {
            get {
                object obj = ResourceManager.GetObject("printer1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sprawdzenie {
            get {
                object obj = ResourceManager.GetObject("sprawdzenie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sprawdzenie1 {
            get {
                object obj = ResourceManager.GetObject("sprawdzenie1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap strzalka_w_lewo {
            get {
                object obj = ResourceManager.GetObject("strzalka w lewo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap strzalka_w_prawo {
            get {
                object obj = ResourceManager.GetObject("strzalka w prawo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap strzalka_w_prawo1 {
            get {
                object obj = ResourceManager.GetObject("strzalka w prawo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap strzalkak {
            get {
                object obj = ResourceManager.GetObject("strzalkak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap strzalkap {
            get {
                object obj = ResourceManager.GetObject("strzalkap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap txt {
            get {
                object obj = ResourceManager.GetObject("txt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ustawienia {
            get {
                object obj = ResourceManager.GetObject("ustawienia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap weryfikacja {
            get {
                object obj = ResourceManager.GetObject("weryfikacja", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap wyjscie {
            get {
                object obj = ResourceManager.GetObject("wyjscie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap xlsx {
            get {
                object obj = ResourceManager.GetObject("xlsx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowanego zasobu typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap znak_zapytania {
            get {
                object obj = ResourceManager.GetObject("znak-zapytania", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

/*
 * Runs a line-oriented script against a library by reflection. Each line is parsed by one regex
 * into a constructor call, a member read or write, or a method call. Objects built or returned are
 * kept by name in a shared dictionary, which argument parsing also consults so later lines can
 * pass them back in. Overload choice and argument conversion share Convertir: Choisir uses it to
 * keep only the callable candidates, and the winner's arguments are converted again for the real
 * call. Output is "> " for the echoed line, "= " for results and "! " for exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Hote
{
    /// <summary>
    /// Plays the host program: creates the library's classes by their full name and calls their
    /// methods and properties by name, one call a line, from a script file or stdin.
    ///   nom = new Espace.Classe(arg, ...)     creates an object and keeps it under nom
    ///                                         (a nested class: Espace.Classe+Imbriquee)
    ///   [nom =] objet.Methode(arg, ...)       calls a method (or Espace.Classe.Methode: static)
    ///   objet.Propriete = valeur              sets a property or field
    ///   objet.Propriete                       reads it
    ///   # ...                                 comment
    /// Arguments: "text" (\" and \\ inside), numbers, true, false, null, or a kept object's name;
    /// each is converted to the parameter's type (enums by name). Each result is printed with the
    /// out/ref values and, where the class has one, its error message property.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// A bare argument word equal to a key becomes that object, checked before number parsing,
        /// so an object kept as "x" replaces the text "x" in later arguments.
        /// </summary>
        private static readonly Dictionary<string, object> objets = new Dictionary<string, object>();
        /// <summary>
        /// The lazy cible leaves the last ".word" to membre: "r = c.Calc(1, 2)" gives nom r, cible
        /// c, membre Calc, args "1, 2"; "x.P = 3" gives valeur "3"; "new A.B(1)" gives cible A and
        /// membre B.
        /// </summary>
        private static readonly Regex appel = new Regex(@"^(?:(?<nom>\w+)\s*=\s*)?(?<new>new\s+)?(?<cible>[\w.+]+?)(?:\.(?<membre>\w+))?\s*(?:\((?<args>.*)\)|=\s*(?<valeur>.+))?$");

        public static int Main(string[] args)
        {
            // Invariant culture on this thread and any new one, so decimals parse and print with
            // "." on every machine.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // A path argument reads that script; with no argument, lines come from standard input.
            TextReader entree = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            int erreurs = 0;
            string ligne;
            while ((ligne = entree.ReadLine()) != null)
            {
                ligne = ligne.Trim();
                if (ligne.Length == 0 || ligne.StartsWith("#")) continue;
                // The echo pairs each result or error line with the command that produced it.
                Console.WriteLine("> " + ligne);
                try
                {
                    Executer(ligne);
                }
                catch (Exception e)
                {
                    while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                    // Reflection wraps a library exception in TargetInvocationException, so the
                    // loop above unwraps it and the library's own type and message are printed.
                    Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
                    erreurs++;
                }
            }
            return 0;
        }

        private static void Executer(string ligne)
        {
            Match m = appel.Match(ligne);
            if (!m.Success) throw new ArgumentException("ligne illisible");
            string nom = m.Groups["nom"].Value;
            if (m.Groups["new"].Success)
            {
                // The regex split off the last name segment as membre, so it is rejoined: cible A
                // and membre B give type "A.B".
                string nomType = m.Groups["membre"].Success ? m.Groups["cible"].Value + "." + m.Groups["membre"].Value : m.Groups["cible"].Value;
                Type type = TrouverType(nomType) ?? throw new ArgumentException("classe inconnue : " + nomType);
                object[] valeurs = Arguments(m.Groups["args"].Value);
                // Choisir only considers constructors whose parameters accept the parsed values.
                ConstructorInfo ctor = Choisir(type.GetConstructors(), valeurs)
                    ?? throw new MissingMethodException("aucun constructeur pour ces arguments");
                Convertir(ctor.GetParameters(), valeurs, out object[] param);
                // With no name given, the object is kept under the short type name, so "new
                // A.Compte()" replaces any earlier "Compte".
                objets[nom.Length > 0 ? nom : type.Name] = ctor.Invoke(param);
                Console.WriteLine("= " + type.FullName);
                return;
            }
            string cible = m.Groups["cible"].Value, membre = m.Groups["membre"].Value;
            object instance = null;
            Type t;
            // A bare name prints the kept object; an unknown name throws.
            if (!m.Groups["membre"].Success) { instance = Objet(cible); Afficher("=", instance); return; }
            // A kept object's name wins over a type of the same name; otherwise the name is a type
            // and only static members are reachable.
            if (objets.TryGetValue(cible, out instance)) t = instance.GetType();
            else t = TrouverType(cible) ?? throw new ArgumentException("objet ou classe inconnu : " + cible);
            BindingFlags portee = BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);

            object resultat;
            if (m.Groups["valeur"].Success)
            {
                // The value follows the argument rules and only the first item is used, so "x.P =
                // 1, 2" sets 1.
                object valeur = Arguments(m.Groups["valeur"].Value)[0];
                PropertyInfo p = t.GetProperty(membre, portee);
                // A property is tried first, then a public field.
                if (p != null) p.SetValue(instance, Changer(valeur, p.PropertyType));
                else
                {
                    FieldInfo f = t.GetField(membre, portee) ?? throw new MissingMemberException(t.Name, membre);
                    f.SetValue(instance, Changer(valeur, f.FieldType));
                }
                Console.WriteLine("= ok");
                return;
            }
            if (!m.Groups["args"].Success)
            {
                PropertyInfo p = t.GetProperty(membre, portee);
                FieldInfo f = p == null ? t.GetField(membre, portee) ?? throw new MissingMemberException(t.Name, membre) : null;
                resultat = p != null ? p.GetValue(instance) : f.GetValue(instance);
                Afficher("=", resultat);
            }
            else
            {
                object[] valeurs = Arguments(m.Groups["args"].Value);
                // Candidates are the public overloads with this exact name; Choisir picks among
                // them.
                MethodInfo methode = Choisir(t.GetMethods(portee).Where(x => x.Name == membre), valeurs)
                    ?? throw new MissingMethodException(t.Name, membre);
                Convertir(methode.GetParameters(), valeurs, out object[] param);
                try
                {
                    resultat = methode.Invoke(instance, param);
                }
                finally
                {
                    // In finally, so the class's error text is printed even when the call throws,
                    // before Main prints the exception.
                    MessageErreur(instance);
                }
                if (methode.ReturnType != typeof(void)) Afficher("=", resultat);
                else Console.WriteLine("= ok");
                // Invoke writes out and ref results back into param, so they are read from there
                // after the call.
                ParameterInfo[] ps = methode.GetParameters();
                for (int i = 0; i < ps.Length; i++)
                    if (ps[i].ParameterType.IsByRef) Afficher("  " + ps[i].Name + " =", param[i]);
            }
            // A void call or a property read also stores its result, possibly null, under the
            // given name.
            if (nom.Length > 0) objets[nom] = resultat;
        }

        /// <summary>Prints the class's error message property (a name with "err" and "message"/"msg") when it is set.</summary>
        private static void MessageErreur(object instance)
        {
            // Static calls have no instance to inspect.
            if (instance == null) return;
            foreach (MemberInfo mi in instance.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                string n = mi.Name.ToLowerInvariant();
                // Case-insensitive match, such as "ErreurMessage" or "sErrMsg"; "Message" alone is
                // skipped.
                if (!n.Contains("err") || !(n.Contains("message") || n.Contains("msg"))) continue;
                // Indexers are skipped because they cannot be read without an index; methods and
                // events give null.
                object v = mi is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.GetValue(instance) : mi is FieldInfo f ? f.GetValue(instance) : null;
                if (v is string s && s.Length > 0) Console.WriteLine("  " + mi.Name + " = " + s);
            }
        }

        private static void Afficher(string prefixe, object valeur)
        {
            Console.WriteLine(prefixe + " " + Texte(valeur, 0));
        }

        /// <summary>
        /// niveau is the nesting depth and sets the indentation of collection items.
        /// </summary>
        private static string Texte(object v, int niveau)
        {
            if (v == null) return "null";
            // Strings are handled before IEnumerable so they are not printed char by char.
            if (v is string s) return s;
            if (v is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss");
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is decimal) return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (v is IEnumerable liste)
            {
                List<string> elements = liste.Cast<object>().Select(x => Texte(x, niveau + 1)).ToList();
                // Count, then one item per line: two ints at level 0 print as "[2]", then "    1"
                // and "    2".
                return "[" + elements.Count + "]" + string.Concat(elements.Select(x => "\n" + new string(' ', 2 * niveau + 4) + x));
            }
            // Dictionary entries print as "key = value".
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
                return Texte(t.GetProperty("Key").GetValue(v), niveau) + " = " + Texte(t.GetProperty("Value").GetValue(v), niveau);
            // Structs count as overriding ToString because ValueType declares it; only deeper
            // objects and classes without their own ToString fall through to field listing.
            if (niveau > 1 || t.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object)) return v.ToString();
            IEnumerable<string> champs = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Texte(f.GetValue(v), niveau + 1))
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => { try { return p.Name + "=" + Texte(p.GetValue(v), niveau + 1); } catch (Exception) { return p.Name + "=?"; } }));
            return "{" + string.Join(", ", champs) + "}";
        }

        private static Type TrouverType(string nom)
        {
            // Every dll beside the program is loaded on each lookup; files that fail, such as
            // native dlls, are ignored.
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                try { Assembly.LoadFrom(dll); } catch (Exception) { }
            // The first loaded assembly that knows the full name wins; nested types use "+", as in
            // "A.B+C".
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(nom, false)).FirstOrDefault(x => x != null);
        }

        private static object Objet(string nom)
        {
            return objets.TryGetValue(nom, out object o) ? o : throw new ArgumentException("objet inconnu : " + nom);
        }

        private static object[] Arguments(string texte)
        {
            List<object> liste = new List<object>();
            // A quoted item may contain commas; otherwise items end at the next comma.
            foreach (Match a in Regex.Matches(texte, @"\s*(""(?:[^""\\]|\\.)*""|[^,]+)\s*(?:,|$)"))
            {
                string s = a.Groups[1].Value.Trim();
                // An empty list "()" gives no values.
                if (s.Length == 0) continue;
                // Regex.Unescape turns \" and \\ into " and \; other backslash sequences are
                // unescaped too.
                if (s.StartsWith("\"")) liste.Add(Regex.Unescape(s.Substring(1, s.Length - 2)));
                else if (s == "null") liste.Add(null);
                else if (s == "true" || s == "false") liste.Add(s == "true");
                else if (objets.ContainsKey(s)) liste.Add(objets[s]);
                else if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal n)) liste.Add(n);
                else liste.Add(s);
            }
            return liste.ToArray();
        }

        /// <summary>
        /// The overload a WinDev host calls: of those whose parameters accept the values, the one of the
        /// values' own types (each value of the parameter's exact type counts 2, one it takes as it is
        /// counts 1), the first of them on a tie.
        /// </summary>
        private static T Choisir<T>(IEnumerable<T> surcharges, object[] valeurs) where T : MethodBase
        {
            // Values ("a", 3) score 4 for M(string, decimal) and 2 for M(string, int), so the
            // first wins. OrderByDescending is stable, so ties keep reflection's order. Zip stops
            // at the shorter list, so defaulted parameters add nothing.
            return surcharges.Where(x => Convertir(x.GetParameters(), valeurs, out _))
                .OrderByDescending(x => x.GetParameters().Zip(valeurs, (p, v) =>
                {
                    Type type = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                    return v == null ? 0 : type == v.GetType() ? 2 : type.IsInstanceOfType(v) ? 1 : 0;
                }).Sum())
                .FirstOrDefault();
        }

        private static bool Convertir(ParameterInfo[] ps, object[] valeurs, out object[] param)
        {
            param = new object[ps.Length];
            // Extra values never fit; missing trailing values may be filled below.
            if (valeurs.Length > ps.Length) return false;
            for (int i = 0; i < ps.Length; i++)
            {
                Type type = ps[i].ParameterType.IsByRef ? ps[i].ParameterType.GetElementType() : ps[i].ParameterType;
                if (i >= valeurs.Length)
                {
                    // An omitted out parameter gets the type's default, 0 for int or null for a
                    // class.
                    if (ps[i].IsOut) { param[i] = type.IsValueType ? Activator.CreateInstance(type) : null; continue; }
                    // Missing values fail unless the parameter has a default.
                    if (!ps[i].HasDefaultValue) return false;
                    param[i] = ps[i].DefaultValue;
                    continue;
                }
                // A failed conversion returns false rather than throwing, so Choisir can use this
                // as a test.
                try { param[i] = Changer(valeurs[i], type); }
                catch (Exception) { return false; }
            }
            return true;
        }

        private static object Changer(object valeur, Type type)
        {
            // null fits reference and Nullable types only.
            if (valeur == null) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? throw new InvalidCastException() : (object)null;
            // Nullable<int> is converted as int and the result is boxed as such.
            Type sous = Nullable.GetUnderlyingType(type) ?? type;
            if (sous.IsInstanceOfType(valeur)) return valeur;
            // Enum text is matched by name, ignoring case; numbers are cast to the enum.
            if (sous.IsEnum) return valeur is string s ? Enum.Parse(sous, s, true) : Enum.ToObject(sous, Convert.ToInt64(valeur));
            if (sous == typeof(DateTime) && valeur is string d) return DateTime.Parse(d, CultureInfo.InvariantCulture);
            if (sous.IsArray && valeur is string l)
                return ToArray(sous.GetElementType(), l.Split('|').Select(x => Changer(x, sous.GetElementType())).ToArray());
            if (sous == typeof(string) && !(valeur is string)) return Convert.ToString(valeur, CultureInfo.InvariantCulture);
            // Text cannot become a non-convertible type; only a kept object of that type fits.
            if (valeur is string && sous != typeof(string) && !(typeof(IConvertible).IsAssignableFrom(sous))) throw new InvalidCastException();
            // Convert.ChangeType throws on overflow or bad format, which rejects the overload.
            return Convert.ChangeType(valeur, sous, CultureInfo.InvariantCulture);
        }

        private static Array ToArray(Type element, object[] valeurs)
        {
            // A typed array is needed because object[] cannot be passed where int[] is expected;
            // SetValue unboxes each item.
            Array a = Array.CreateInstance(element, valeurs.Length);
            for (int i = 0; i < valeurs.Length; i++) a.SetValue(valeurs[i], i);
            return a;
        }
    }
}

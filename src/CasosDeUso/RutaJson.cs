/*
 * Reads and writes values inside a model (objects, string-keyed dictionaries, lists and arrays) by
 * following a path of segments. Writes go down the path recursively. The changed value is placed
 * at the last segment, and each level then returns its container so the parent can store it again,
 * which lets a grown or shrunk array replace the old one. Values are converted to the target's
 * type on the way in. Dictionaries that stand for objects are built into instances through a
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso
{
   /// <summary>
   /// A JSON pointer (RFC 6901) split into segments: numeric segments are indexes (int); "-", "?"
   /// and "*" stay strings. Its value helpers read and write the properties of a model by name,
   /// ignoring case, and the items of its lists and arrays.
   /// </summary>
   public readonly struct RutaJson
   {
      /// <summary>
      /// Null in a default-constructed struct, which is why Segmentos falls back to an empty array.
      /// </summary>
      private readonly object[]? segmentos;

      public object[] Segmentos => segmentos ?? [];

      /// <summary>
      /// The empty path points at the whole model.
      /// </summary>
      public static RutaJson Vacia => new(Array.Empty<object>());

      public RutaJson(object[] p_segmentos)
      {
         segmentos = p_segmentos;
      }

      /// <summary>
      /// A leading '/' is dropped, and "~1" is replaced before "~0" so that "~01" becomes "~1" and
      /// not "/". For example, "/lineas/0/c~1uni" gives "lineas", 0 and "c/uni". NumberStyles.None
      /// keeps "-1", "+1" and " 1" as strings, and "/" alone gives one empty segment.
      /// </summary>
      public RutaJson(string? p_ruta)
      {
         segmentos = string.IsNullOrEmpty(p_ruta)
            ? []
            : (p_ruta[0] == '/' ? p_ruta[1..] : p_ruta).Split('/')
               .Select(s => s.Replace("~1", "/").Replace("~0", "~"))
               .Select(s => int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out var indice) ? (object)indice : s)
               .ToArray();
      }

      /// <summary>Climbs p_pasos segments up from this path.</summary>
      public RutaJsonRelativa Relativa(int p_pasos) => RutaJsonRelativa.Crea(p_pasos, this);

      /// <summary>
      /// Escapes "~" before "/", the reverse of parsing, so segments survive a round trip; for
      /// example, "lineas" and 0 print as "/lineas/0".
      /// </summary>
      public override string ToString() =>
         string.Concat(Segmentos.Select(s => "/" + Convert.ToString(s, CultureInfo.InvariantCulture)!.Replace("~", "~0").Replace("/", "~1")));

      /// <summary>
      /// A null at any step stays null to the end, so a missing property, key or out-of-range index
      /// gives null instead of throwing.
      /// </summary>
      public object? DameValor(object? p_modelo)
      {
         var actual = p_modelo;
         foreach (var segmento in Segmentos)
         {
            actual = actual is null ? null : Lee(actual, segmento);
         }
         return actual;
      }

      /// <summary>The value at this path turned into T (null when it is missing).</summary>
      public T? DameValor<T>(object? p_modelo) => DameValor(p_modelo) is { } valor ? (T?)Convierte(valor, typeof(T)) : default;

      /// <summary>
      /// Deleting at the empty path returns null instead of the model.
      /// </summary>
      public object? EliminaValor(object p_modelo) => Escribe(p_modelo, 0, Modo.Elimina, null);

      public static object? DameValor(object? p_modelo, string? p_ruta) => new RutaJson(p_ruta).DameValor(p_modelo);

      /// <summary>
      /// With "-" or any other non-number as the last segment on a list, the value is appended.
      /// </summary>
      public static object InsertaValor(object p_modelo, string p_ruta, object? p_valor) => new RutaJson(p_ruta).Escribe(p_modelo, 0, Modo.Inserta, p_valor)!;

      /// <summary>
      /// Creating and inserting are the same operation.
      /// </summary>
      public static object CreaValor(object p_modelo, string p_ruta, object? p_valor) => InsertaValor(p_modelo, p_ruta, p_valor);

      public static object ActualizaValor(object p_modelo, string p_ruta, object? p_valor) => new RutaJson(p_ruta).Escribe(p_modelo, 0, Modo.Actualiza, p_valor)!;

      public static object EliminaValor(object p_modelo, string p_ruta) => new RutaJson(p_ruta).Escribe(p_modelo, 0, Modo.Elimina, null)!;

      /// <summary>
      /// Selects what Escribe does at the last segment.
      /// </summary>
      private enum Modo { Inserta, Actualiza, Elimina }

      // Writes at the end of the path and hands back the (possibly new) container, so arrays can
      // grow or shrink and be set back into their parent.
      private object? Escribe(object? p_contenedor, int p_nivel, Modo p_modo, object? p_valor)
      {
         // An empty path replaces the whole model: the new value, or null on delete.
         if (Segmentos.Length == 0)
         {
            return p_modo == Modo.Elimina ? null : p_valor;
         }
         if (p_contenedor is null)
         {
            throw new InvalidOperationException($"La ruta {this} no existe");
         }
         var segmento = Segmentos[p_nivel];
         // Intermediate levels recurse, then store the returned child back, so a replaced array
         // ends up in its parent property or slot.
         if (p_nivel < Segmentos.Length - 1)
         {
            var hijo = Lee(p_contenedor, segmento) ?? throw new InvalidOperationException($"La ruta {this} no existe");
            return Pon(p_contenedor, segmento, Escribe(hijo, p_nivel + 1, p_modo, p_valor));
         }
         // The list is copied into a List<object?> so that inserting and removing work the same
         // for arrays and lists.
         if (p_contenedor is IList lista)
         {
            var tipo = TipoDeElemento(lista);
            var elementos = lista.Cast<object?>().ToList();
            // A non-number segment such as "-" targets the end, Count, so Inserta appends there.
            var indice = segmento is int i ? i : elementos.Count;
            switch (p_modo)
            {
               case Modo.Inserta: elementos.Insert(indice, Convierte(p_valor, tipo)); break;
               case Modo.Actualiza: elementos[indice] = Convierte(p_valor, tipo); break;
               default: elementos.RemoveAt(indice); break;
            }
            // Arrays cannot change size, so a new array of the same element type is built and
            // returned for the parent to store.
            if (lista is Array)
            {
               var nuevo = Array.CreateInstance(tipo, elementos.Count);
               for (var n = 0; n < elementos.Count; n++) nuevo.SetValue(elementos[n], n);
               return nuevo;
            }
            // Other lists are refilled in place, so the same instance is returned.
            lista.Clear();
            foreach (var e in elementos) lista.Add(e);
            return lista;
         }
         // On objects and dictionaries, delete sets the value to null rather than removing the key
         // or property.
         return Pon(p_contenedor, segmento, p_modo == Modo.Elimina ? null : p_valor);
      }

      /// <summary>
      /// For example, int[] gives int, List&lt;Linea&gt; gives Linea, and a non-generic list gives
      /// object.
      /// </summary>
      private static Type TipoDeElemento(IList p_lista) =>
         p_lista.GetType().IsArray ? p_lista.GetType().GetElementType()! : p_lista.GetType().GetGenericArguments().FirstOrDefault() ?? typeof(object);

      /// <summary>
      /// Dictionary keys are matched ignoring case, and a missing key yields the default pair whose
      /// Value is null. A list with a non-number segment falls through to the property lookup.
      /// </summary>
      private static object? Lee(object p_contenedor, object p_segmento) => p_contenedor switch
      {
         IDictionary<string, object> d => d.FirstOrDefault(p => string.Equals(p.Key, p_segmento.ToString(), StringComparison.OrdinalIgnoreCase)).Value,
         IList l when p_segmento is int i => i < l.Count ? l[i] : null,
         _ => Propiedad(p_contenedor, p_segmento)?.GetValue(p_contenedor),
      };

      /// <summary>
      /// Dictionary keys are set exactly as written in the path, while list items and properties
      /// are converted to their declared type first.
      /// </summary>
      private static object Pon(object p_contenedor, object p_segmento, object? p_valor)
      {
         switch (p_contenedor)
         {
            case IDictionary<string, object> d:
               d[p_segmento.ToString()!] = p_valor!;
               break;
            case IList l when p_segmento is int i:
               l[i] = Convierte(p_valor, TipoDeElemento(l));
               break;
            default:
               var propiedad = Propiedad(p_contenedor, p_segmento) ?? throw new InvalidOperationException($"{p_segmento} no es una propiedad de {p_contenedor.GetType().Name}");
               propiedad.SetValue(p_contenedor, Convierte(p_valor, propiedad.PropertyType));
               break;
         }
         return p_contenedor;
      }

      /// <summary>
      /// Only public instance properties are found, with the name matched ignoring case.
      /// </summary>
      private static PropertyInfo? Propiedad(object p_objeto, object p_segmento) =>
         p_objeto.GetType().GetProperty(p_segmento.ToString()!, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

      /// <summary>Whole numbers arrive as int, dates as DateTime: turned into the type asked.</summary>
      private static object? Convierte(object? p_valor, Type p_tipo)
      {
         // Nullable targets are converted to their underlying type, so int? is treated as int.
         var tipo = Nullable.GetUnderlyingType(p_tipo) ?? p_tipo;
         // Null and values already of the right type pass through untouched.
         if (p_valor is null || tipo.IsInstanceOfType(p_valor)) return p_valor;
         // Enums are parsed from the value's text ignoring case, so "debidos" matches Debidos and
         // a number such as 1 is taken as that numeric value.
         if (tipo.IsEnum) return Enum.Parse(tipo, p_valor.ToString()!, true);
         // A text that looks like a date arrives as DateTime: a text field gets it back in ISO form.
         if (tipo == typeof(string) && p_valor is DateTime fecha) return fecha.ToString(fecha.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
         // Primitive-like values are converted with the invariant culture; for example, int 3
         // becomes decimal 3.
         if (p_valor is IConvertible && typeof(IConvertible).IsAssignableFrom(tipo)) return Convert.ChangeType(p_valor, tipo, CultureInfo.InvariantCulture);
         // A dictionary aimed at a non-dictionary type is built into an instance of that type.
         if (p_valor is IDictionary<string, object> campos && !tipo.IsAssignableFrom(p_valor.GetType())) return Construye(campos, tipo);
         // Anything else is returned unchanged, even if it does not match the target type.
         return p_valor;
      }

      /// <summary>An object sent as a patch value (e.g. a new line) built as the model's type: by its
      /// widest constructor, arguments matched to the fields by name ignoring case.</summary>
      private static object Construye(IDictionary<string, object> p_campos, Type p_tipo)
      {
         // A missing or null field gives the default of a non-nullable value type (0, false) and
         // null for every other type.
         object? Campo(string p_nombre, Type p_tipoCampo)
         {
            var valor = p_campos.FirstOrDefault(c => string.Equals(c.Key, p_nombre, StringComparison.OrdinalIgnoreCase)).Value;
            return valor is null
               ? (p_tipoCampo.IsValueType && Nullable.GetUnderlyingType(p_tipoCampo) is null ? Activator.CreateInstance(p_tipoCampo) : null)
               : Convierte(valor, p_tipoCampo);
         }
         // Among constructors with the same number of parameters, the first one returned by
         // reflection is used; a type with no public constructor makes First throw.
         var constructor = p_tipo.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
         return constructor.Invoke(constructor.GetParameters().Select(p => Campo(p.Name!, p.ParameterType)).ToArray());
      }
   }
}

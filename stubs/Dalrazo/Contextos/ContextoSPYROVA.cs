// Stand-in for the ERP database (Dalrazo.Api.Procesos.B2B.Contextos): an in-memory database of
// named tables, each loaded on first use from <Datos:Ruta>/<tabla>.json, a JSON array of rows.
using System.Collections;
using System.Text.Json;
using Microsoft.Extensions.Configuration;

namespace Dalrazo.Api.Procesos.B2B.Contextos;

public class ContextoSPYROVA
{
    private static readonly JsonSerializerOptions Opciones = new(JsonSerializerDefaults.Web);
    private readonly string carpeta;
    private readonly Dictionary<string, (Type Tipo, IList Filas)> tablas = new(StringComparer.OrdinalIgnoreCase);
    private Dictionary<string, string>? copia;
    private int profundidad;

    public ContextoSPYROVA(IConfiguration p_configuracion)
    {
        carpeta = Path.Combine(AppContext.BaseDirectory, p_configuracion["Datos:Ruta"] ?? "datos");
    }

    /// <summary>The rows of the table, as a list of T that writes change in place.</summary>
    public List<T> Tabla<T>(string p_nombre)
    {
        lock (tablas)
        {
            if (!tablas.TryGetValue(p_nombre, out var tabla))
            {
                var fichero = Path.Combine(carpeta, p_nombre + ".json");
                var filas = File.Exists(fichero)
                    ? JsonSerializer.Deserialize<List<T>>(File.ReadAllText(fichero), Opciones) ?? []
                    : [];
                tabla = (typeof(T), filas);
                tablas[p_nombre] = tabla;
            }
            return (List<T>)tabla.Filas;
        }
    }

    /// <summary>Runs the work under one lock; when it throws, the tables return to what they held
    /// before it started.</summary>
    public T Ejecuta<T>(Func<T> p_trabajo)
    {
        lock (this)
        {
            if (profundidad++ == 0)
                copia = tablas.ToDictionary(t => t.Key, t => JsonSerializer.Serialize(t.Value.Filas, typeof(List<>).MakeGenericType(t.Value.Tipo), Opciones), StringComparer.OrdinalIgnoreCase);
            try
            {
                return p_trabajo();
            }
            catch
            {
                if (profundidad == 1) Restaura();
                throw;
            }
            finally
            {
                profundidad--;
            }
        }
    }

    private void Restaura()
    {
        foreach (var (nombre, (tipo, filas)) in tablas.ToArray())
        {
            filas.Clear();
            if (!copia!.TryGetValue(nombre, out var json))
            {
                // First loaded by the failed work: read again from its file on next use.
                tablas.Remove(nombre);
                continue;
            }
            foreach (var fila in (IList)JsonSerializer.Deserialize(json, typeof(List<>).MakeGenericType(tipo), Opciones)!)
                filas.Add(fila);
        }
    }
}

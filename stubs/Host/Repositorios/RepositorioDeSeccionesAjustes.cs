// Stand-in of the data layer: the settings sections of each company, stored as JSON documents;
// a section never stored reads as the defaults the module embeds.
using System.Text.Json;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeSeccionesAjustes(ContextoSPYROVA p_bd) : IRepositorioDeSeccionesAjustes
{
    private static readonly JsonSerializerOptions Opciones = new(JsonSerializerDefaults.Web);

    public class Fila
    {
        public string Empgrupo_cod { get; set; } = "";

        public string Emp_cod { get; set; } = "";

        public string Seccion { get; set; } = "";

        public JsonElement Valores { get; set; }
    }

    private List<Fila> Filas => p_bd.Tabla<Fila>("secciones_ajustes");

    public T DameValores<T>(string p_empgrupo_cod, string p_emp_cod, string p_seccion)
    {
        var fila = Filas.FirstOrDefault(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod && f.Seccion == p_seccion);
        if (fila is not null)
            return fila.Valores.Deserialize<T>(Opciones)!;
        var ensamblado = typeof(Dalrazo.Api.Modulo.B2B.Modulo).Assembly;
        var recurso = ensamblado.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith($"Documentospredeterminados.{p_seccion}.json", StringComparison.OrdinalIgnoreCase));
        if (recurso is null)
            return default!;
        using var flujo = ensamblado.GetManifestResourceStream(recurso)!;
        return JsonSerializer.Deserialize<T>(flujo, Opciones)!;
    }
}

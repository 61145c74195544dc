// Stand-in of the data layer: the settings sections of each company, stored as JSON documents;
// a section never stored reads as the defaults the module embeds. The cart checks answer from the
// offer types ("tipos_oferta_venta") and the report templates ("informes").
using System.Text.Json;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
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

    private Fila? DameFila(string p_empgrupo_cod, string p_emp_cod, string p_seccion) =>
        Filas.FirstOrDefault(f => f.Empgrupo_cod == p_empgrupo_cod && f.Emp_cod == p_emp_cod && string.Equals(f.Seccion, p_seccion, StringComparison.OrdinalIgnoreCase));

    public T DameValores<T>(string p_empgrupo_cod, string p_emp_cod, string p_seccion)
    {
        var fila = DameFila(p_empgrupo_cod, p_emp_cod, p_seccion);
        if (fila is not null)
            return fila.Valores.Deserialize<T>(Opciones)!;
        var ensamblado = typeof(Dalrazo.Api.Modulo.B2B.Modulo).Assembly;
        var recurso = ensamblado.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith($"Documentospredeterminados.{p_seccion}.json", StringComparison.OrdinalIgnoreCase));
        if (recurso is null)
            return default!;
        using var flujo = ensamblado.GetManifestResourceStream(recurso)!;
        return JsonSerializer.Deserialize<T>(flujo, Opciones)!;
    }

    public void ActualizaValores(string p_empgrupo_cod, string p_emp_cod, string p_seccion, object p_valores)
    {
        var fila = DameFila(p_empgrupo_cod, p_emp_cod, p_seccion);
        if (fila is null)
        {
            fila = new Fila { Empgrupo_cod = p_empgrupo_cod, Emp_cod = p_emp_cod, Seccion = p_seccion.ToUpperInvariant() };
            Filas.Add(fila);
        }
        fila.Valores = JsonSerializer.SerializeToElement(p_valores, Opciones);
    }

    public string? VerificaCarritoOferta(string p_empgrupo_cod, string p_emp_cod, string p_tipoOferta) =>
        p_bd.Tabla<TipoOfertaVenta>("tipos_oferta_venta").FirstOrDefault(t => t.Empgrupo_cod == p_empgrupo_cod && t.Cod == p_tipoOferta)?.Ggpedtip_cod;

    public IRepositorioDeSeccionesAjustes.VerificacionCarrito VerificaCarritoImp(string p_empgrupo_cod, string p_emp_cod, string p_tipoPedido, string p_opcion) =>
        p_bd.Tabla<Informe>("informes").Any(o => o.Empgrupo_cod == p_empgrupo_cod && o.Emp_cod == p_emp_cod && o.Documento == "PEDIDOS" && o.Tipo == p_tipoPedido && o.Opcion == p_opcion)
            ? IRepositorioDeSeccionesAjustes.VerificacionCarrito.Ok
            : IRepositorioDeSeccionesAjustes.VerificacionCarrito.NoExisteOpcion;
}

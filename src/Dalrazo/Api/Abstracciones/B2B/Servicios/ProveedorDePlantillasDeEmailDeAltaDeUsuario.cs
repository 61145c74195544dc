/*
 * Turns an object's public properties into name/value pairs and fills the new-user email subject
 * and message templates from the configured options with those pairs, returning both as a tuple.
 * The object overload only adapts its input to the pair overload, and properties whose value is
 * null still pass through as pairs.
 */
using Microsoft.Extensions.Options;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Emails.Servicios;
using System.Reflection;

namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

public class ProveedorDePlantillasDeEmailDeAltaDeUsuario
{
    private readonly OpcionesDeEmailDeAltaDeUsuario opciones;

    public ProveedorDePlantillasDeEmailDeAltaDeUsuario(
        IOptions<OpcionesDeEmailDeAltaDeUsuario> p_opciones)
    {
        opciones = p_opciones.Value;
    }

    public virtual (string Asunto, string Mensaje) DamePlantillas(
        object p_valores)
    {
        // The Select is deferred, so the properties are read again each time the pairs are
        // enumerated.
        var v = p_valores.GetType()
            .GetProperties().Select(
                p_propiedad => (
                    Nombre: p_propiedad.Name,
                    Valor: p_propiedad.GetValue(p_valores)!));
        return DamePlantillas(v);
    }
    public (string Asunto, string Mensaje) DamePlantillas(
        IEnumerable<(string, object)> p_valores)
    {
        var asunto = opciones.RutaDelFicheroDeAsunto.DamePlantilla(p_valores);
        var mensaje = opciones.RutaDelFicheroDeMensaje.DamePlantilla(p_valores);

        return (asunto, mensaje);
    }
}

/*
 * Fills the order-confirmation email subject and message templates from the configured options and
 * returns both as a tuple. An object's public properties become name/value pairs first, and the
 * pair overload does the filling, so callers can pass an anonymous object or pairs directly.
 */
using Microsoft.Extensions.Options;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Emails.Servicios;

namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

public class ProveedorDePlantillasDeEmailDeConfirmacionDePedido
{
    private readonly OpcionesDeEmailDeConfirmacionDePedido opciones;

    public ProveedorDePlantillasDeEmailDeConfirmacionDePedido(
        IOptions<OpcionesDeEmailDeConfirmacionDePedido> p_opciones)
    {
        opciones = p_opciones.Value;
    }

    public (string Asunto, string Mensaje) DamePlantillas(
        object p_valores)
    {
        // Deferred: GetValue runs whenever the resulting sequence is enumerated, not here.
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

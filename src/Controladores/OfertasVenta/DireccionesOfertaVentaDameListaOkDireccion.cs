/*
 * Shapes one address of a sales offer list for the response. AModeloDeRespuesta copies an
 * IDireccionesOfertaVentaDameLista.Direccion into an init-only
 * DireccionesOfertaVentaDameListaOkDireccion, and a null input gives null. Compared with the
 * single-address response, Tipo and Dir are nullable here, and Rsocdir_cod is the one field marked
 * Required.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = "DireccionesOfertaVentaDameListaOkDireccion")]
public class DireccionesOfertaVentaDameListaOkDireccion
{
    /// <summary>
    /// Every argument is stored as given, with no checks. The order of the parameters is the order
    /// AModeloDeRespuesta passes values in.
    /// </summary>
    public DireccionesOfertaVentaDameListaOkDireccion(
        string? p_tipo,
        string p_rsocdir_cod,
        string? p_rsocdir_nom,
        string? p_dir,
        string? p_cod_postal,
        string? p_poblac_cod,
        string? p_poblac_nom,
        string? p_provi_cod,
        string? p_provi_nom,
        string? p_paises_cod,
        string? p_paises_nom,
        string? p_telefono,
        string? p_email,
        string? p_telefax
    )
    {
        Tipo = p_tipo;
        Rsocdir_cod = p_rsocdir_cod;
        Rsocdir_nom = p_rsocdir_nom;
        Dir = p_dir;
        Cod_postal = p_cod_postal;
        Poblac_cod = p_poblac_cod;
        Poblac_nom = p_poblac_nom;
        Provi_cod = p_provi_cod;
        Provi_nom = p_provi_nom;
        Paises_cod = p_paises_cod;
        Paises_nom = p_paises_nom;
        Telefono = p_telefono;
        Email = p_email;
        Telefax = p_telefax;
    }

    /// <summary>
    /// Tipo is a nullable string here, not an enum, so whatever text the use case returns is passed
    /// through as it is.
    /// </summary>
    public string? Tipo { get; init; }

    [Required]
    public string Rsocdir_cod { get; init; }

    public string? Rsocdir_nom { get; init; }

    public string? Dir { get; init; }

    public string? Cod_postal { get; init; }

    public string? Poblac_cod { get; init; }

    public string? Poblac_nom { get; init; }

    public string? Provi_cod { get; init; }

    public string? Provi_nom { get; init; }

    public string? Paises_cod { get; init; }

    public string? Paises_nom { get; init; }

    public string? Telefono { get; init; }

    [EmailAddress]
    public string? Email { get; init; }

    public string? Telefax { get; init; }

    /// <summary>
    /// A null entry maps to null rather than throwing. Email is turned into text with ToString, and
    /// all other fields are copied as they are, in constructor order.
    /// </summary>
    public static DireccionesOfertaVentaDameListaOkDireccion? AModeloDeRespuesta(
        IDireccionesOfertaVentaDameLista.Direccion? p_valor
    )
    {
        if (p_valor is not null)
        {
            return new DireccionesOfertaVentaDameListaOkDireccion(
                p_valor.Tipo,
                p_valor.Rsocdir_cod,
                p_valor.Rsocdir_nom,
                p_valor.Dir,
                p_valor.Cod_postal,
                p_valor.Poblac_cod,
                p_valor.Poblac_nom,
                p_valor.Provi_cod,
                p_valor.Provi_nom,
                p_valor.Paises_cod,
                p_valor.Paises_nom,
                p_valor.Telefono,
                p_valor.Email.ToString(),
                p_valor.Telefax
            );
        }

        return null;
    }

    /// <summary>
    /// Alias that forwards to AModeloDeRespuesta.
    /// </summary>
    public static DireccionesOfertaVentaDameListaOkDireccion? DeModeloDeCasoDeUso(
        IDireccionesOfertaVentaDameLista.Direccion? p_valor
    ) => AModeloDeRespuesta(p_valor);
}

/*
 * Turns a request to create an address on a sales offer into a call on the
 * IDireccionesOfertaVentaCrea use case, and turns the result into a response object. The caller
 * binds the body to DireccionesOfertaVentaCreaDireccion and passes it, with the offer keys and the
 * address kind, to the Ejecuta extension. Ejecuta maps the kind to the use case enum and spreads
 * the body into positional arguments. The returned IDireccionesOfertaVentaCrea.Direccion goes
 * through AModeloDeRespuesta, or its alias DeModeloDeCasoDeUso, to become
 * DireccionesOfertaVentaCreaCreadoDireccion. No state is kept between calls.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Controller-side kind of address. The use case takes its own IDireccionesOfertaVentaCrea.Tipo,
/// and AModeloDeCasoDeUso converts from this enum to that one.
/// </summary>
public enum DireccionesOfertaVentaCreaTipo
{
    Fac,
    Env
}

public class DireccionesOfertaVentaCreaTipoExtensiones
{
    /// <summary>
    /// Maps each declared member to the use case member of the same name. A value outside the
    /// declared members, such as (DireccionesOfertaVentaCreaTipo)5 from an integer cast, reaches
    /// the discard arm and throws ParametrosIncorrectosException instead of passing an undefined
    /// value on.
    /// </summary>
    public static IDireccionesOfertaVentaCrea.Tipo AModeloDeCasoDeUso(
        DireccionesOfertaVentaCreaTipo p_valor
    )
    {
        return p_valor switch
        {
            DireccionesOfertaVentaCreaTipo.Fac => IDireccionesOfertaVentaCrea.Tipo.Fac,
            DireccionesOfertaVentaCreaTipo.Env => IDireccionesOfertaVentaCrea.Tipo.Env,
            _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
        };
    }

    /// <summary>
    /// Nullable overload: no value returns null without throwing, and a present value follows the
    /// same mapping and throwing rule as the non-nullable overload.
    /// </summary>
    public static IDireccionesOfertaVentaCrea.Tipo? AModeloDeCasoDeUso(
        DireccionesOfertaVentaCreaTipo? p_valor
    )
    {
        if (!p_valor.HasValue)
        {
            return null;
        }

        return p_valor.Value switch
        {
            DireccionesOfertaVentaCreaTipo.Fac => IDireccionesOfertaVentaCrea.Tipo.Fac,
            DireccionesOfertaVentaCreaTipo.Env => IDireccionesOfertaVentaCrea.Tipo.Env,
            _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
        };
    }
}

/// <summary>
/// Request body for creating an address. Only Dir is required; the other fields may be null and are
/// passed on unchanged.
/// </summary>
[DataContract(Name = "DireccionesOfertaVentaCreaDireccion")]
public class DireccionesOfertaVentaCreaDireccion
{
    public string? Rsocdir_nom { get; set; }

    /// <summary>
    /// Under DataAnnotations validation, Required rejects null and also an empty string, because
    /// AllowEmptyStrings is false by default.
    /// </summary>
    [Required]
    public string Dir { get; set; }

    public string? Cod_postal { get; set; }

    public string? Poblac_cod { get; set; }

    public string? Poblac_nom { get; set; }

    public string? Provi_cod { get; set; }

    public string? Paises_cod { get; set; }

    public string? Telefono { get; set; }

    /// <summary>
    /// EmailAddressAttribute treats null as valid, so an absent email passes and only a present
    /// value is checked for format.
    /// </summary>
    [EmailAddress]
    public string? Email { get; set; }

    public string? Telefax { get; set; }
}

public static class DireccionesOfertaVentaCreaExtensiones
{
    /// <summary>
    /// Adapts the request model to the use case's positional Ejecuta. Most arguments are strings,
    /// so the order here must match the use case signature exactly: swapping two of them still
    /// compiles and sends values to the wrong fields.
    /// </summary>
    public static IDireccionesOfertaVentaCrea.Direccion Ejecuta(
        this IDireccionesOfertaVentaCrea p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        DireccionesOfertaVentaCreaTipo p_tipo,
        DireccionesOfertaVentaCreaDireccion p_peticion
    )
    {
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            DireccionesOfertaVentaCreaTipoExtensiones.AModeloDeCasoDeUso(p_tipo),
            p_peticion.Rsocdir_nom,
            p_peticion.Dir,
            p_peticion.Cod_postal,
            p_peticion.Poblac_cod,
            p_peticion.Poblac_nom,
            p_peticion.Provi_cod,
            p_peticion.Paises_cod,
            p_peticion.Telefono,
            new Dalrazo.Modelos.Email(p_peticion.Email),
            p_peticion.Telefax
        );
    }
}

/// <summary>
/// Response returned after creation. Unlike the request, it has Tipo and also Provi_nom and
/// Paises_nom, which are filled from the use case result.
/// </summary>
[DataContract(Name = "DireccionesOfertaVentaCreaCreadoDireccion")]
public class DireccionesOfertaVentaCreaCreadoDireccion
{
    public DireccionesOfertaVentaCreaCreadoDireccion(
        string p_tipo,
        string? p_rsocdir_nom,
        string p_dir,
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

    [Required]
    public string Tipo { get; init; }

    public string? Rsocdir_nom { get; init; }

    [Required]
    public string Dir { get; init; }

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
    /// A null result gives null. Otherwise each field is copied in constructor order, and the Email
    /// model is turned back into a string with ToString.
    /// </summary>
    public static DireccionesOfertaVentaCreaCreadoDireccion? AModeloDeRespuesta(
        IDireccionesOfertaVentaCrea.Direccion? p_valor
    )
    {
        if (p_valor is not null)
        {
            return new DireccionesOfertaVentaCreaCreadoDireccion(
                p_valor.Tipo,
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
    /// Alias of AModeloDeRespuesta with identical behaviour.
    /// </summary>
    public static DireccionesOfertaVentaCreaCreadoDireccion? DeModeloDeCasoDeUso(
        IDireccionesOfertaVentaCrea.Direccion? p_valor
    ) => AModeloDeRespuesta(p_valor);
}

/*
 * Supports reading one address of a sales offer. The caller supplies the offer keys and an address
 * kind; the Ejecuta extension maps the kind and calls IDireccionesOfertaVentaDameFicha.
 * AModeloDeRespuesta then turns the returned Direccion into
 * DireccionesOfertaVentaDameFichaOkDireccion. The kind enum is written to JSON as FAC and ENV, and
 * request binding of it goes through EnumBinder. Nothing is stored between calls.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Request binding of this enum is done by EnumBinder. JSON reading and writing use
/// JsonStringEnumMemberConverter, which takes the EnumMember values instead of the member names.
/// </summary>
[ModelBinder(typeof(Dalrazo.Mvc.Binders.EnumBinder<DireccionesOfertaVentaDameFichaTipo>))]
[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumMemberConverter))]
public enum DireccionesOfertaVentaDameFichaTipo
{
    /// <summary>
    /// Fac appears in JSON as "FAC" and Env as "ENV". The C# member names are what the mapping
    /// below switches on.
    /// </summary>
    [EnumMember(Value = "FAC")] Fac,
    [EnumMember(Value = "ENV")] Env
}

public class DireccionesOfertaVentaDameFichaTipoExtensiones
{
    /// <summary>
    /// Same shape of mapping as the create path, but onto IDireccionesOfertaVentaDameFicha.Tipo. An
    /// undefined numeric value falls to the discard arm and throws ParametrosIncorrectosException.
    /// </summary>
    public static IDireccionesOfertaVentaDameFicha.Tipo AModeloDeCasoDeUso(
        DireccionesOfertaVentaDameFichaTipo p_valor
    )
    {
        return p_valor switch
        {
            DireccionesOfertaVentaDameFichaTipo.Fac
                => IDireccionesOfertaVentaDameFicha.Tipo.Fac,
            DireccionesOfertaVentaDameFichaTipo.Env
                => IDireccionesOfertaVentaDameFicha.Tipo.Env,
            _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
        };
    }

    /// <summary>
    /// No value stays null; a present value follows the non-nullable mapping and its exception.
    /// </summary>
    public static IDireccionesOfertaVentaDameFicha.Tipo? AModeloDeCasoDeUso(
        DireccionesOfertaVentaDameFichaTipo? p_valor
    )
    {
        if (!p_valor.HasValue)
        {
            return null;
        }

        return p_valor.Value switch
        {
            DireccionesOfertaVentaDameFichaTipo.Fac
                => IDireccionesOfertaVentaDameFicha.Tipo.Fac,
            DireccionesOfertaVentaDameFichaTipo.Env
                => IDireccionesOfertaVentaDameFicha.Tipo.Env,
            _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
        };
    }
}

public static class DireccionesOfertaVentaDameFichaExtensiones
{
    /// <summary>
    /// Read counterpart of the create adapter: there is no body, only the five offer keys passed
    /// through in order and the kind converted last. A conversion failure throws before the use
    /// case is called.
    /// </summary>
    public static IDireccionesOfertaVentaDameFicha.Direccion Ejecuta(
        this IDireccionesOfertaVentaDameFicha p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        DireccionesOfertaVentaDameFichaTipo p_tipo
    )
    {
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            DireccionesOfertaVentaDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo)
        );
    }
}

/// <summary>
/// Response for a single address. It adds Rsocdir_cod to the fields of the create response and
/// carries no Required attributes. The properties are init-only, so the constructor sets every
/// value once.
/// </summary>
[DataContract(Name = "DireccionesOfertaVentaDameFichaOkDireccion")]
public class DireccionesOfertaVentaDameFichaOkDireccion
{
    public DireccionesOfertaVentaDameFichaOkDireccion(
        string p_tipo,
        string p_rsocdir_cod,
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

    public string Tipo { get; init; }

    public string Rsocdir_cod { get; init; }

    public string? Rsocdir_nom { get; init; }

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
    /// Returns null for a null result. Otherwise it copies every field positionally and converts
    /// the Email model to text through ToString.
    /// </summary>
    public static DireccionesOfertaVentaDameFichaOkDireccion? AModeloDeRespuesta(
        IDireccionesOfertaVentaDameFicha.Direccion? p_valor
    )
    {
        if (p_valor is not null)
        {
            return new DireccionesOfertaVentaDameFichaOkDireccion(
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
    /// Forwards to AModeloDeRespuesta unchanged.
    /// </summary>
    public static DireccionesOfertaVentaDameFichaOkDireccion? DeModeloDeCasoDeUso(
        IDireccionesOfertaVentaDameFicha.Direccion? p_valor
    ) => AModeloDeRespuesta(p_valor);
}

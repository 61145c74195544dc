/*
 * Holds the address sent back after an order address is created, built from the use case's
 * Direccion record. AModeloDeRespuesta copies each field one to one into the constructor, turning
 * the Email value into text with ToString, and returns null when given null. DeModeloDeCasoDeUso
 * only forwards to AModeloDeRespuesta, so both names give the same result.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// The DataContract name fixes the serialized contract name to this string rather than leaving it
/// to follow the class name.
/// </summary>
[DataContract(Name = "DireccionesPedidosVentaCreaCreadoDireccion")]
public class DireccionesPedidosVentaCreaCreadoDireccion
{
    /// <summary>
    /// Tipo is kept as plain text here, and Required only takes effect where data-annotation
    /// validation is run on this object.
    /// </summary>
    [Required]
    public string Tipo { get; init; }

    public string Rsocdir_nom { get; init; }

    [Required]
    public string Dir { get; init; }

    public string Cod_postal { get; init; }

    public string Poblac_cod { get; init; }

    public string Poblac_nom { get; init; }

    public string Provi_cod { get; init; }

    public string Provi_nom { get; init; }

    public string Paises_cod { get; init; }

    public string Paises_nom { get; init; }

    public string Telefono { get; init; }

    /// <summary>
    /// EmailAddress checks only the format and accepts null, so an address without an email still
    /// passes.
    /// </summary>
    [EmailAddress]
    public string Email { get; init; }

    public string Telefax { get; init; }

    /// <summary>
    /// Assigns every argument as given, with no checks, so null or empty values are kept as they
    /// are.
    /// </summary>
    public DireccionesPedidosVentaCreaCreadoDireccion(
        string p_tipo,
        string p_rsocdir_nom,
        string p_dir,
        string p_cod_postal,
        string p_poblac_cod,
        string p_poblac_nom,
        string p_provi_cod,
        string p_provi_nom,
        string p_paises_cod,
        string p_paises_nom,
        string p_telefono,
        string p_email,
        string p_telefax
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

    /// <summary>
    /// Returns null for a null input instead of throwing, so a missing address passes through to
    /// the response as null.
    /// </summary>
    public static DireccionesPedidosVentaCreaCreadoDireccion AModeloDeRespuesta(
        IDireccionesPedidosVentaCrea.Direccion p_valor
    ) =>
        p_valor is not null
            ? new DireccionesPedidosVentaCreaCreadoDireccion(
                p_tipo: p_valor.Tipo,
                p_rsocdir_nom: p_valor.Rsocdir_nom,
                p_dir: p_valor.Dir,
                p_cod_postal: p_valor.Cod_postal,
                p_poblac_cod: p_valor.Poblac_cod,
                p_poblac_nom: p_valor.Poblac_nom,
                p_provi_cod: p_valor.Provi_cod,
                p_provi_nom: p_valor.Provi_nom,
                p_paises_cod: p_valor.Paises_cod,
                p_paises_nom: p_valor.Paises_nom,
                p_telefono: p_valor.Telefono,
                p_email: p_valor.Email.ToString(),
                p_telefax: p_valor.Telefax
            )
            : null;

    /// <summary>
    /// Same mapping as AModeloDeRespuesta under a second name.
    /// </summary>
    public static DireccionesPedidosVentaCreaCreadoDireccion DeModeloDeCasoDeUso(
        IDireccionesPedidosVentaCrea.Direccion p_valor
    ) => AModeloDeRespuesta(p_valor);
}

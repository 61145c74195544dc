using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

/// <summary>
/// Modelo de respuesta del resultado de la operación.
/// </summary>
[DataContract(Name = "DireccionesAlbaranCompraDameListaOkDireccion")]
public class DireccionesAlbaranCompraDameListaOkDireccion
{
    /// <summary>
    /// Tipo de Direccion
    /// </summary>
    public AlbaranTipoDir Tipo { get; init; }

    /// <summary>
    /// Código de dirección del cliente
    /// </summary>
    [Required]
    public string Rsocdir_cod { get; init; }

    /// <summary>
    /// Nombre de la dirección del cliente
    /// </summary>
    public string? Rsocdir_nom { get; init; }

    /// <summary>
    /// Nombre de la dirección en el albarán
    /// </summary>
    public string? Dir { get; init; }

    /// <summary>
    /// Código postal de la dirección
    /// </summary>
    public string? Cod_postal { get; init; }

    /// <summary>
    /// Población del cliente
    /// </summary>
    public string? Poblac_cod { get; init; }

    /// <summary>
    /// Población del cliente
    /// </summary>
    public string? Poblac_nom { get; init; }

    /// <summary>
    /// Provincia del cliente
    /// </summary>
    public string? Provi_cod { get; init; }

    /// <summary>
    /// Provincia del cliente
    /// </summary>
    public string? Provi_nom { get; init; }

    /// <summary>
    /// País de la población del cliente
    /// </summary>
    public string? Paises_cod { get; init; }

    /// <summary>
    /// País de la población del cliente
    /// </summary>
    public string? Paises_nom { get; init; }

    /// <summary>
    /// Teléfono de la dirección (de la provincia)
    /// </summary>
    public string? Telefono { get; init; }

    /// <summary>
    /// Email de la dirección
    /// </summary>
    [EmailAddress]
    public string? Email { get; init; }

    /// <summary>
    /// Fax de la dirección (de la provincia)
    /// </summary>
    public string? Telefax { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_tipo">Tipo de Direccion</param>
    /// <param name="p_rsocdir_cod">Código de dirección del cliente</param>
    /// <param name="p_rsocdir_nom">Nombre de la dirección del cliente</param>
    /// <param name="p_dir">Nombre de la dirección en el albarán</param>
    /// <param name="p_cod_postal">Código postal de la dirección</param>
    /// <param name="p_poblac_cod">Población del cliente</param>
    /// <param name="p_poblac_nom">Población del cliente</param>
    /// <param name="p_provi_cod">Provincia del cliente</param>
    /// <param name="p_provi_nom">Provincia del cliente</param>
    /// <param name="p_paises_cod">País de la población del cliente</param>
    /// <param name="p_paises_nom">País de la población del cliente</param>
    /// <param name="p_telefono">Teléfono de la dirección (de la provincia)</param>
    /// <param name="p_email">Email de la dirección</param>
    /// <param name="p_telefax">Fax de la dirección (de la provincia)</param>
    public DireccionesAlbaranCompraDameListaOkDireccion(AlbaranTipoDir p_tipo, string p_rsocdir_cod, string? p_rsocdir_nom, string? p_dir, string? p_cod_postal, string? p_poblac_cod, string? p_poblac_nom, string? p_provi_cod, string? p_provi_nom, string? p_paises_cod, string? p_paises_nom, string? p_telefono, string? p_email, string? p_telefax)
    {
        // Values are stored exactly as received; Required and EmailAddress on the properties are
        // not checked here, so this constructor accepts values those attributes would reject.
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
    /// Convierte un modelo del caso de uso en modelo de respuesta
    /// </summary>
    /// <param name="p_valor">Valor a convertir</param>
    /// <returns>Valor convertido</returns>
    public static DireccionesAlbaranCompraDameListaOkDireccion? AModeloDeRespuesta(IDireccionesAlbaranCompraDameLista.Direccion? p_valor)
    {
        // A null source gives a null result rather than an empty address, so callers building a
        // list must decide whether to drop or keep null entries. The address type goes through
        // AlbaranTipoDirExtensiones, so an unmapped type code fails the whole conversion with
        // ParametrosIncorrectosException instead of producing a partial model.
        return p_valor is null ? null : new DireccionesAlbaranCompraDameListaOkDireccion
        (
            p_tipo: AlbaranTipoDirExtensiones.AModeloDeRespuesta(p_valor.Tipo),
            p_rsocdir_cod: p_valor.Rsocdir_cod,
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
        );
    }

    /// <summary>
    /// Convierte el modelo de caso de uso en modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor del modelo.</param>
    /// <returns>Valor del modelo convertido.</returns>
    public static DireccionesAlbaranCompraDameListaOkDireccion? DeModeloDeCasoDeUso(IDireccionesAlbaranCompraDameLista.Direccion? p_valor)
    {
        // Alias of AModeloDeRespuesta kept under the other naming convention; both names must stay
        // in step because they share one body.
        return AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Clase para extensiones
    /// </summary>
    public static class AlbaranTipoDirExtensiones
    {
        /// <summary>
        /// Convierte un modelo del caso de uso en modelo de respuesta
        /// </summary>
        /// <param name="p_valor">Valor a convertir</param>
        /// <returns>Valor convertido</returns>
        public static AlbaranTipoDir AModeloDeRespuesta(IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir p_valor)
        {
            // Only Fac and Env have a published code ("FAC" and "ENV" through EnumMember and
            // JsonStringEnumMemberConverter). Any other value of the business enum throws, so a
            // new type added to the business layer needs a matching member here and in the
            // response enum before it can be served.
            return p_valor switch
            {
                IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir.Fac => AlbaranTipoDir.Fac,
                IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir.Env => AlbaranTipoDir.Env,
                _ => throw new ParametrosIncorrectosException()
            };
        }

        /// <summary>
        /// Convierte un modelo del caso de uso en modelo de respuesta
        /// </summary>
        /// <param name="p_valor">Valor a convertir</param>
        /// <returns>Valor convertido</returns>
        public static AlbaranTipoDir? AModeloDeRespuesta(IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir? p_valor)
        {
            // Nullable overload: null maps to null and is not treated as an error, while an
            // unknown non-null value still throws. Both overloads must list the same cases or the
            // two paths would disagree on which codes are valid.
            return p_valor switch
            {
                IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir.Fac => AlbaranTipoDir.Fac,
                IDireccionesAlbaranCompraDameLista.Direccion.AlbaranTipoDir.Env => AlbaranTipoDir.Env,
                null => null,
                _ => throw new ParametrosIncorrectosException()
            };
        }
    }

    /// <summary>
    /// Tipo de Direccion
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "DireccionesAlbaranCompraDameListaOkDireccionAlbaranTipoDir")]
    public enum AlbaranTipoDir
    {
        /// <summary>
        /// Facturas
        /// </summary>
        [EnumMember(Value = "FAC")]
        Fac,

        /// <summary>
        /// Envíos
        /// </summary>
        [EnumMember(Value = "ENV")]
        Env
    }
}

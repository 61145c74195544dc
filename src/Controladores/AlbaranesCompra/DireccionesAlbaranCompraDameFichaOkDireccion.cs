/*
 * Builds the response model for one address returned by IDireccionesAlbaranCompraDameFicha from
 * the use-case Direccion. AModeloDeRespuesta copies the text fields directly, turns Email into a
 * string with ToString(), and maps Tipo through the nested AlbaranTipoDirExtensiones helper.
 * DeModeloDeCasoDeUso only forwards to it. The Fac/Env choice also exists on the request side as
 * DireccionesAlbaranCompraDameFichaTipo, but that is a separate enum with its own mapping.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

[DataContract(Name = "DireccionesAlbaranCompraDameFichaOkDireccion")]
public class DireccionesAlbaranCompraDameFichaOkDireccion
{
    /// <summary>
    /// Response-side enum. Its text form uses the EnumMember values FAC and ENV instead of the
    /// member names.
    /// </summary>
    public AlbaranTipoDir Tipo { get; init; }

    public string Rsocdir_cod { get; init; }

    public string Rsocdir_nom { get; init; }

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
    /// [EmailAddress] treats null as valid, so it checks the format only of a non-null value. The
    /// value is the ToString() result of the use-case model's Email.
    /// </summary>
    [EmailAddress]
    public string Email { get; init; }

    public string Telefax { get; init; }

    /// <summary>
    /// Assigns each argument to its init-only property, with no checks.
    /// </summary>
    public DireccionesAlbaranCompraDameFichaOkDireccion(
        AlbaranTipoDir p_tipo,
        string p_rsocdir_cod,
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
        string p_telefax)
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

    [DataContract(Name = "DireccionesAlbaranCompraDameFichaOkDireccionAlbaranTipoDir")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum AlbaranTipoDir
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env
    }

    /// <summary>
    /// Returns null for a null input. Tipo goes through the non-nullable overload, so an undefined
    /// use-case value throws ParametrosIncorrectosException and stops the whole conversion.
    /// </summary>
    public static DireccionesAlbaranCompraDameFichaOkDireccion AModeloDeRespuesta(
        IDireccionesAlbaranCompraDameFicha.Direccion p_valor)
    {
        return p_valor is not null
            ? new DireccionesAlbaranCompraDameFichaOkDireccion(
                AlbaranTipoDirExtensiones.AModeloDeRespuesta(p_valor.Tipo),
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
                p_valor.Telefax) : null;
    }

    public static DireccionesAlbaranCompraDameFichaOkDireccion DeModeloDeCasoDeUso(
        IDireccionesAlbaranCompraDameFicha.Direccion p_valor)
    {
        // Forwards to AModeloDeRespuesta, so it has the same result and the same exceptions.
        return AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Plain static helpers nested in the model class; with no this modifier, they are called
    /// through the class name.
    /// </summary>
    public static class AlbaranTipoDirExtensiones
    {
        public static AlbaranTipoDir AModeloDeRespuesta(IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir p_valor)
        {
            // The discard arm rejects any value that is neither Fac nor Env, such as an integer
            // cast to the enum.
            return p_valor switch
            {
                IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir.Fac => AlbaranTipoDir.Fac,
                IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir.Env => AlbaranTipoDir.Env,
                _ => throw new ParametrosIncorrectosException()
            };
        }

        /// <summary>
        /// Nullable form: null passes through as null, and an undefined value still throws.
        /// AModeloDeRespuesta does not call this overload.
        /// </summary>
        public static AlbaranTipoDir? AModeloDeRespuesta(
            IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir? p_valor)
        {
            return p_valor switch
            {
                IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir.Fac => AlbaranTipoDir.Fac,
                IDireccionesAlbaranCompraDameFicha.Direccion.AlbaranTipoDir.Env => AlbaranTipoDir.Env,
                null => null,
                _ => throw new ParametrosIncorrectosException()
            };
        }
    }
}

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.CasosDeUso.Excepciones;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra.IDireccionesPedidoCompraDameLista.Direccion;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// Modelo de respuesta: DireccionesPedidoCompraDameListaOkDireccion.
/// </summary>
[DataContract(Name = "DireccionesPedidoCompraDameListaOkDireccion")]
public class DireccionesPedidoCompraDameListaOkDireccion
{
    /// <summary>
    /// Arguments are positional and almost all are strings, so swapping two of them still compiles
    /// but stores values in the wrong place. The order must match the call in AModeloDeRespuesta.
    /// The nullable parameters here can pass null straight into the matching properties.
    /// </summary>
    public DireccionesPedidoCompraDameListaOkDireccion(PedidoTipoDir p_tipo, string? p_rsocdir_cod, string p_rsocdir_nom, string p_dir, string p_cod_postal, string p_poblac_cod, string? p_poblac_nom, string? p_provi_cod, string? p_provi_nom, string? p_paises_cod, string? p_paises_nom, string p_telefono, string p_email, string? p_telefax)
    {
        // Tipo comes in already converted to the response enum. Any unknown value was rejected
        // before this constructor ran.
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
        // Properties are assigned only here or through init, so the object cannot change once it
        // is built.
        Telefax = p_telefax;
    }

    /// <summary>
    /// Guarda el Tipo.
    /// </summary>
    public PedidoTipoDir Tipo
    { get; init; }

    /// <summary>
    /// Guarda el Rsocdir_cod.
    /// </summary>
    [Required]
    public string? Rsocdir_cod
    { get; init; }

    /// <summary>
    /// Guarda el Rsocdir_nom.
    /// </summary>
    public string Rsocdir_nom
    { get; init; }

    /// <summary>
    /// Guarda el Dir.
    /// </summary>
    public string Dir
    { get; init; }

    /// <summary>
    /// Guarda el Cod_postal.
    /// </summary>
    public string? Cod_postal
    { get; init; }

    /// <summary>
    /// Guarda el Poblac_cod.
    /// </summary>
    public string Poblac_cod
    { get; init; }

    /// <summary>
    /// Guarda el Poblac_nom.
    /// </summary>
    public string? Poblac_nom
    { get; init; }

    /// <summary>
    /// Guarda el Provi_cod.
    /// </summary>
    public string? Provi_cod
    { get; init; }

    /// <summary>
    /// Guarda el Provi_nom.
    /// </summary>
    public string? Provi_nom
    { get; init; }

    /// <summary>
    /// Guarda el Paises_cod.
    /// </summary>
    public string? Paises_cod
    { get; init; }

    /// <summary>
    /// Guarda el Paises_nom.
    /// </summary>
    public string? Paises_nom
    { get; init; }

    /// <summary>
    /// Guarda el Telefono.
    /// </summary>
    public string? Telefono
    { get; init; }

    /// <summary>
    /// Guarda el Email.
    /// </summary>
    [EmailAddress]
    public string? Email
    { get; init; }

    /// <summary>
    /// Guarda el Telefax.
    /// </summary>
    public string? Telefax
    { get; init; }

    /// <summary>
    /// Convierte un ModeloDeCasoDeUso.Direccion a su modelo correspondiente en
    /// la respuesta.
    /// </summary>
    /// <param name="p_valor">
    /// Valor a convertir.
    /// </param>
    /// <returns>
    /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
    /// la respuesta.
    /// <c>null</c> si <paramref name="p_valor"/> es <c>null</c>.
    /// </returns>
    public static DireccionesPedidoCompraDameListaOkDireccion? AModeloDeRespuesta(ModeloDeCasoDeUso? p_valor)
    {
        // Tipo is converted first. An undeclared value throws ParametrosIncorrectosException
        // before any other field is read. Email is turned into a string with ToString() to match
        // the constructor's string parameter.
        if (p_valor is null) return null;
        else return new DireccionesPedidoCompraDameListaOkDireccion(
            PedidoTipoDirExtensiones.AModeloDeRespuesta(p_valor.Tipo), p_valor.Rsocdir_cod, p_valor.Rsocdir_nom, p_valor.Dir, p_valor.Cod_postal, p_valor.Poblac_cod, p_valor.Poblac_nom, p_valor.Provi_cod, p_valor.Provi_nom, p_valor.Paises_cod, p_valor.Paises_nom, p_valor.Telefono, p_valor.Email.ToString(), p_valor.Telefax);
    }

    /// <summary>
    /// Convierte un ModeloDeCasoDeUso a su modelo correspondiente en la
    /// respuesta.
    /// </summary>
    /// <param name="p_valor">
    /// Valor a convertir.
    /// </param>
    /// <returns>
    /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
    /// la respuesta.
    /// </returns>
    public static DireccionesPedidoCompraDameListaOkDireccion DeModeloDeCasoDeUso(ModeloDeCasoDeUso p_valor)
    {
        // The null-forgiving operator holds because a non-null input always produces a non-null
        // result. Only a null input makes AModeloDeRespuesta return null.
        return AModeloDeRespuesta(p_valor)!;
    }

    /// <summary>
    /// Tipo PedidoTipoDir.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "DireccionesPedidoCompraDameListaOkDireccionPedidoTipoDir")]
    public enum PedidoTipoDir
    {
        /// <summary>
        /// JsonStringEnumMemberConverter writes this Value rather than the member name, so Fac goes
        /// out as "FAC". Changing Value changes the JSON clients receive, but renaming the member
        /// does not.
        /// </summary>
        [EnumMember(Value = "FAC")]
        Fac,
        /// <summary>
        /// Env goes out as "ENV". The two values must remain distinct for the JSON to be read back
        /// unambiguously.
        /// </summary>
        [EnumMember(Value = "ENV")]
        Env,
    }

    /// <summary>
    /// Proporciona funcionalidades de extensión para <see cref="PedidoTipoDir"/>.
    /// </summary>
    public static class PedidoTipoDirExtensiones
    {
        /// <summary>
        /// Convierte un ModeloDeCasoDeUso.Direccion.PedidoTipoDir a su modelo
        /// correspondiente en la respuesta.
        /// </summary>
        /// <param name="p_valor">
        /// Valor a convertir.
        /// </param>
        /// <returns>
        /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
        /// la respuesta.
        /// </returns>
        /// <exception cref="ParametrosIncorrectosException">
        /// <paramref name="p_valor"/> no es válido.
        /// </exception>
        public static PedidoTipoDir AModeloDeRespuesta(ModeloDeCasoDeUso.PedidoTipoDir p_valor)
        {
            // The mapping is by name, so the numeric order of the two enums does not matter.
            // Values outside the declared members throw ParametrosIncorrectosException. A member
            // added to the use-case enum needs a case here, or it will throw.
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.PedidoTipoDir.Fac:
                    return PedidoTipoDir.Fac;
                case ModeloDeCasoDeUso.PedidoTipoDir.Env:
                    return PedidoTipoDir.Env;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Convierte un ModeloDeCasoDeUso.Direccion.PedidoTipoDir? a su modelo
        /// correspondiente en la respuesta.
        /// </summary>
        /// <param name="p_valor">
        /// Valor a convertir.
        /// </param>
        /// <returns>
        /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
        /// la respuesta.
        /// <c>null</c> si <paramref name="p_valor"/> es <c>null</c>.
        /// </returns>
        /// <exception cref="ParametrosIncorrectosException">
        /// <paramref name="p_valor"/> no es válido.
        /// </exception>
        public static PedidoTipoDir? AModeloDeRespuesta(ModeloDeCasoDeUso.PedidoTipoDir? p_valor)
        {
            // The null check comes before the switch so that null is returned as null and does not
            // fall into the default branch.
            if (p_valor is null) return null;
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.PedidoTipoDir.Fac:
                    return PedidoTipoDir.Fac;
                case ModeloDeCasoDeUso.PedidoTipoDir.Env:
                    return PedidoTipoDir.Env;
                default:
                    // Non-null values without a case are rejected exactly as in the non-nullable
                    // overload.
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}

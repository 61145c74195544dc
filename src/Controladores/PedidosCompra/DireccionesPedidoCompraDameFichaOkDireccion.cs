using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.CasosDeUso.Excepciones;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra.IDireccionesPedidoCompraDameFicha.Direccion;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// Modelo de respuesta: DireccionesPedidoCompraDameFichaOkDireccion.
/// </summary>
[DataContract(Name = "DireccionesPedidoCompraDameFichaOkDireccion")]
public class DireccionesPedidoCompraDameFichaOkDireccion
{
    /// <summary>
    /// Every parameter except the first is a string, and the caller passes arguments by position.
    /// If two parameters are swapped here or at the call site, the code still compiles but puts
    /// values in the wrong properties. Keep the order the same in both places.
    /// </summary>
    public DireccionesPedidoCompraDameFichaOkDireccion(PedidoTipoDir p_tipo, string p_rsocdir_cod, string p_rsocdir_nom, string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_provi_nom, string p_paises_cod, string p_paises_nom, string p_telefono, string p_email, string p_telefax)
    {
        // Tipo is the response enum, so it has already been converted by the time it reaches this
        // constructor.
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
        // All fields are set only here or through init, so the instance cannot change after
        // construction.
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
    public string Rsocdir_cod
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
    public string Cod_postal
    { get; init; }

    /// <summary>
    /// Guarda el Poblac_cod.
    /// </summary>
    public string Poblac_cod
    { get; init; }

    /// <summary>
    /// Guarda el Poblac_nom.
    /// </summary>
    public string Poblac_nom
    { get; init; }

    /// <summary>
    /// Guarda el Provi_cod.
    /// </summary>
    public string Provi_cod
    { get; init; }

    /// <summary>
    /// Guarda el Provi_nom.
    /// </summary>
    public string Provi_nom
    { get; init; }

    /// <summary>
    /// Guarda el Paises_cod.
    /// </summary>
    public string Paises_cod
    { get; init; }

    /// <summary>
    /// Guarda el Paises_nom.
    /// </summary>
    public string Paises_nom
    { get; init; }

    /// <summary>
    /// Guarda el Telefono.
    /// </summary>
    public string Telefono
    { get; init; }

    /// <summary>
    /// Guarda el Email.
    /// </summary>
    [EmailAddress]
    public string Email
    { get; init; }

    /// <summary>
    /// Guarda el Telefax.
    /// </summary>
    public string Telefax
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
    public static DireccionesPedidoCompraDameFichaOkDireccion? AModeloDeRespuesta(ModeloDeCasoDeUso? p_valor)
    {
        // Tipo is the first argument and is evaluated first. If it holds a value outside the
        // declared members, ParametrosIncorrectosException is thrown before any other field is
        // read or the instance is created. Email goes through ToString() to get the string the
        // constructor needs.
        if (p_valor is null) return null;
        else return new DireccionesPedidoCompraDameFichaOkDireccion(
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
    public static DireccionesPedidoCompraDameFichaOkDireccion DeModeloDeCasoDeUso(ModeloDeCasoDeUso p_valor)
    {
        // The null-forgiving operator holds because AModeloDeRespuesta returns null only when its
        // input is null, and this overload takes a non-nullable model.
        return AModeloDeRespuesta(p_valor)!;
    }

    /// <summary>
    /// Tipo PedidoTipoDir.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "DireccionesPedidoCompraDameFichaOkDireccionPedidoTipoDir")]
    public enum PedidoTipoDir
    {
        /// <summary>
        /// With JsonStringEnumMemberConverter, the JSON text comes from this Value and not from the
        /// member name. Fac is written as "FAC". Renaming the member leaves the wire format
        /// unchanged, but editing Value changes it for every client.
        /// </summary>
        [EnumMember(Value = "FAC")]
        Fac,
        /// <summary>
        /// Env is written as "ENV". This value must stay distinct from the one for Fac, or the two
        /// cannot be told apart when read back.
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
            // Unknown use-case values, such as integers cast to the enum, throw
            // ParametrosIncorrectosException and are never passed silently to the response. A new
            // member in the use-case enum needs a case here.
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
            // Null returns null before the switch, because in the switch it would hit the default
            // branch and throw.
            if (p_valor is null) return null;
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.PedidoTipoDir.Fac:
                    return PedidoTipoDir.Fac;
                case ModeloDeCasoDeUso.PedidoTipoDir.Env:
                    return PedidoTipoDir.Env;
                default:
                    // Any non-null value without a case is rejected the same way as in the
                    // non-nullable overload.
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}

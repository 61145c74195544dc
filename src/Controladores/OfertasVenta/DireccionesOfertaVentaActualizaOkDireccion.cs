using System.ComponentModel.DataAnnotations;


using System.Runtime.Serialization;


namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Dirección de suministro
/// </summary>
[DataContract(Name = "DireccionesOfertaVentaActualizaOkDireccion")]
public class DireccionesOfertaVentaActualizaOkDireccion
{
    /// <summary>
    /// Inicializa una instancia de <see cref="DireccionesOfertaVentaActualizaOkDireccion"/> usando los campos proporcionados
    /// </summary>
    /// <param name="p_rsocdir_cod">Code of the legal entity address</param>
    /// <param name="p_rsocdir_nom">Name of the legal entity address</param>
    /// <param name="p_dir">Domicilio</param>
    /// <param name="p_cod_postal">Código postal de la direccion.</param>
    /// <param name="p_poblac_cod">Codigo de la poblacion de la direccion.</param>
    /// <param name="p_poblac_nom">Nombre de la población de la direccion.</param>
    /// <param name="p_provi_cod">Codigo de la provincia de la direccion.</param>
    /// <param name="p_provi_nom">Nombre de la provincia de la direccion.</param>
    /// <param name="p_paises_cod">Codigo del país de la direccion.</param>
    /// <param name="p_paises_nom">Nombre del país de la direccion.</param>
    /// <param name="p_telefono">Telefono de la direccion.</param>
    /// <param name="p_email">Email de la direccion.</param>
    /// <param name="p_telefax">Fax de la direccion.</param>
    public DireccionesOfertaVentaActualizaOkDireccion(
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
        string? p_telefax)
    {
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
    /// Code of the legal entity address
    /// </summary>
    /// <example>EMISORA_SOCIAL</example>
    [Required()]
    public string Rsocdir_cod { get; init; }

    /// <summary>
    /// Name of the legal entity address
    /// </summary>
    /// <example>Dirección social del grupo</example>
    public string? Rsocdir_nom { get; init; }

    /// <summary>
    /// Domicilio
    /// </summary>
    public string? Dir { get; init; }

    /// <summary>
    /// Código postal de la direccion.
    /// </summary>
    /// <example>09001</example>
    public string? Cod_postal { get; init; }

    /// <summary>
    /// Codigo de la poblacion de la direccion.
    /// </summary>
    /// <example>BU</example>
    public string? Poblac_cod { get; init; }

    /// <summary>
    /// Nombre de la población de la direccion.
    /// </summary>
    /// <example>Burgos</example>
    public string? Poblac_nom { get; init; }

    /// <summary>
    /// Codigo de la provincia de la direccion.
    /// </summary>
    /// <example>BUR</example>
    public string? Provi_cod { get; init; }

    /// <summary>
    /// Nombre de la provincia de la direccion.
    /// </summary>
    /// <example>Burgos</example>
    public string? Provi_nom { get; init; }

    /// <summary>
    /// Codigo del país de la direccion.
    /// </summary>
    /// <example>ESP</example>
    public string? Paises_cod { get; init; }

    /// <summary>
    /// Nombre del país de la direccion.
    /// </summary>
    /// <example>España</example>
    public string? Paises_nom { get; init; }

    /// <summary>
    /// Telefono de la direccion.
    /// </summary>
    public string? Telefono { get; init; }

    /// <summary>
    /// Email de la direccion.
    /// </summary>
    public string? Email { get; init; }

    /// <summary>
    /// Fax de la direccion.
    /// </summary>
    public string? Telefax { get; init; }

    /// <summary>
    /// Copies all thirteen address fields unchanged. Only Rsocdir_cod is non-nullable in the
    /// response, and it is passed through as given, without a check here. A null p_valor gives
    /// null.
    /// </summary>
    public static DireccionesOfertaVentaActualizaOkDireccion AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Direccion p_valor)
    {
        if (p_valor != null)
        {
            // Positional arguments in constructor order. All of them are strings, so a swapped
            // pair still compiles but puts, for example, a province code into the town code. Any
            // change must keep this list in step with the constructor.
            return new DireccionesOfertaVentaActualizaOkDireccion(p_valor.Rsocdir_cod, 
            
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
            
            p_valor.Email, 
            
            p_valor.Telefax);
        }

        // Null input gives a null response, not an empty address.
        return null;
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta, with the same result for null.
    /// </summary>
    public static DireccionesOfertaVentaActualizaOkDireccion DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Direccion p_valor)
    {
        return AModeloDeRespuesta(p_valor);

    }
}

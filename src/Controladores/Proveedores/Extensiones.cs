/*
 * Gives each use-case result type an extension method so callers can write
 * valor.AModeloDeRespuesta() instead of naming the response class. Every method only forwards to
 * the static AModeloDeRespuesta of the matching response model, so any null handling, enum mapping
 * or exception comes from there. Each AModeloDeRespuesta extension has a ModeloDeRespuesta twin
 * with the same body, so either name gives the same result for the same input.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

public static class Extensiones
{
	/// <summary>
	/// Ficha and Lista contacts are separate use-case types, so each gets its own pair and overload
	/// resolution picks by the receiver's type.
	/// </summary>
	public static ContactosProveedorDameFichaOkContacto AModeloDeRespuesta(this IContactosProveedorDameFicha.Contacto p_valor)
		=> ContactosProveedorDameFichaOkContacto.AModeloDeRespuesta(p_valor);

	public static ContactosProveedorDameFichaOkContacto ModeloDeRespuesta(this IContactosProveedorDameFicha.Contacto p_valor)
		=> ContactosProveedorDameFichaOkContacto.AModeloDeRespuesta(p_valor);

	public static ContactosProveedorDameListaOkContacto AModeloDeRespuesta(this IContactosProveedorDameLista.Contacto p_valor)
		=> ContactosProveedorDameListaOkContacto.AModeloDeRespuesta(p_valor);

	public static ContactosProveedorDameListaOkContacto ModeloDeRespuesta(this IContactosProveedorDameLista.Contacto p_valor)
		=> ContactosProveedorDameListaOkContacto.AModeloDeRespuesta(p_valor);

	/// <summary>
	/// For addresses the forwarded conversion also maps the address type, so an unmapped TipoDir
	/// throws ParametrosIncorrectosException from these calls.
	/// </summary>
	public static DireccionesProveedorDameFichaOkDireccion AModeloDeRespuesta(this IDireccionesProveedorDameFicha.Direccion p_valor)
		=> DireccionesProveedorDameFichaOkDireccion.AModeloDeRespuesta(p_valor);

	public static DireccionesProveedorDameFichaOkDireccion ModeloDeRespuesta(this IDireccionesProveedorDameFicha.Direccion p_valor)
		=> DireccionesProveedorDameFichaOkDireccion.AModeloDeRespuesta(p_valor);

	public static DireccionesProveedorDameListaOkDireccion AModeloDeRespuesta(this IDireccionesProveedorDameLista.Direccion p_valor)
		=> DireccionesProveedorDameListaOkDireccion.AModeloDeRespuesta(p_valor);

	public static DireccionesProveedorDameListaOkDireccion ModeloDeRespuesta(this IDireccionesProveedorDameLista.Direccion p_valor)
		=> DireccionesProveedorDameListaOkDireccion.AModeloDeRespuesta(p_valor);

	/// <summary>
	/// Observations forward to a conversion that copies three fields with no enum mapping.
	/// </summary>
	public static ObservacionesProveedorDameListaOkObservacion AModeloDeRespuesta(this IObservacionesProveedorDameLista.Observacion p_valor)
		=> ObservacionesProveedorDameListaOkObservacion.AModeloDeRespuesta(p_valor);

	public static ObservacionesProveedorDameListaOkObservacion ModeloDeRespuesta(this IObservacionesProveedorDameLista.Observacion p_valor)
		=> ObservacionesProveedorDameListaOkObservacion.AModeloDeRespuesta(p_valor);

	/// <summary>
	/// The single supplier record and the supplier list item each forward to their own response
	/// model.
	/// </summary>
	public static ProveedoresDameFichaOkProveedor AModeloDeRespuesta(this IProveedoresDameFicha.Proveedor p_valor)
		=> ProveedoresDameFichaOkProveedor.AModeloDeRespuesta(p_valor);

	public static ProveedoresDameFichaOkProveedor ModeloDeRespuesta(this IProveedoresDameFicha.Proveedor p_valor)
		=> ProveedoresDameFichaOkProveedor.AModeloDeRespuesta(p_valor);

	public static ProveedoresDameListaOkProveedor AModeloDeRespuesta(this IProveedoresDameLista.Proveedor p_valor)
		=> ProveedoresDameListaOkProveedor.AModeloDeRespuesta(p_valor);

	public static ProveedoresDameListaOkProveedor ModeloDeRespuesta(this IProveedoresDameLista.Proveedor p_valor)
		=> ProveedoresDameListaOkProveedor.AModeloDeRespuesta(p_valor);
}

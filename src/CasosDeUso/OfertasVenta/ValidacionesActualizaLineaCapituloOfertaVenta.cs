using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Mensajes;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IValidacionesActualizaLineaCapituloOfertaVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;


[CasoDeUso(typeof(IValidacionesActualizaLineaCapituloOfertaVenta), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
public partial class ValidacionesActualizaLineaCapituloOfertaVenta : IValidacionesActualizaLineaCapituloOfertaVenta
{
    #region Propiedades

    /// <summary>
    /// Servicio que nos permite ejecutar comandos sobre nuestra base de datos
    /// </summary>
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    /// <summary>
    /// Repositorio en el que permite obtener las ofertas de venta en forma de lista
    /// </summary>
    private readonly IRepositorioDeOfertasVenta repositorio;
    #endregion

    #region Constructores
    /// <summary>
    /// Constructor para poder mapear todos los parámetros que necesitamos
    /// </summary>
    public ValidacionesActualizaLineaCapituloOfertaVenta(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorio)
    {
        // Both dependencies are injected. The scoped lifetime in the attribute gives each scope
        // its own instance holding them.
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }
    #endregion

    #region Metodos
    /// <summary>
    /// Ejecuta el caso de uso.
    /// </summary>
    public Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin, Campo p_campo, string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio)
    {
        // The validation runs inside the unit of work, and its result is the validated line. The
        // line number p_n_lin is passed along so that the checks apply to the existing line in the
        // given chapter, offer and revision.
        return unidadDeTrabajo.Ejecuta<Linea>(() => ValidaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin, p_campo, p_gaart_cod, p_descrip, p_f_entrprev, p_c_uni1, p_pr_precio));
    }
    #endregion
}

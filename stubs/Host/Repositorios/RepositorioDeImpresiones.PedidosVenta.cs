// Stand-in of the data layer: the report templates of the sales orders. The template's name is the
// document kind, the option of the settings and the type (e.g. PEDIDOS_estandar_PV).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeImpresiones(ContextoSPYROVA p_bd) : IRepositorioDeImpresiones
{
    public IRepositorioDeImpresiones.Plantilla DameInforme(string p_empgrupo_cod, string p_emp_cod, string p_documento, string p_tipo, string p_opcion) =>
        new($"{p_documento}_{p_opcion}_{p_tipo}");
}

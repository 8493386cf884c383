// Plain stand-ins for the suite's other back ends, which no job of this program calls: each registration adds nothing.
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.BaseService.Business
{
    public static class BaseServiceExtensions
    {
        public static IServiceCollection RegisterBaseServiceComponents(this IServiceCollection services, IConfiguration configuration) => services;

        public static IServiceCollection RegisterSequenceServiceComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.BaseCategory.Business
{
    public static class BaseCategoryExtensions
    {
        public static IServiceCollection RegisterBaseCategoryComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.SWarehouse.Business
{
    public static class WarehouseExtensions
    {
        public static IServiceCollection RegisterWarehouseComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.PIM.Business
{
    public static class PIMServiceExtensions
    {
        public static IServiceCollection RegisterPIMServiceComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

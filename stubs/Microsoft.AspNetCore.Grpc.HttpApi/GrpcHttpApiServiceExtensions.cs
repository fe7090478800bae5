// Stand-in for Microsoft.AspNetCore.Grpc.HttpApi, which is not served: AddGrpcHttpApi hands on to
// the served gRPC JSON transcoding.
using Grpc.AspNetCore.Server;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class GrpcHttpApiServiceExtensions
    {
        public static IGrpcServerBuilder AddGrpcHttpApi(this IServiceCollection services)
        {
            return services.AddGrpc().AddJsonTranscoding();
        }
    }
}

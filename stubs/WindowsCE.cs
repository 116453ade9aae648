// Stand-in for the handheld's Microsoft.WindowsCE.Forms: the program only imports it.
namespace Microsoft.WindowsCE.Forms {
}

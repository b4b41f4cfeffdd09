// Stand-in for the Stores namespace that UIManager imports: nothing in it is used.
namespace Stores { }

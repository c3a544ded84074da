/*
 * Declares an empty Japanese class in the Multilingual namespace, with no members.
 */
namespace Multilingual{

class Japanese {

};

}

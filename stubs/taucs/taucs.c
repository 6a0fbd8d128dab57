/* Stand-in for taucs.dll, the native sparse Cholesky solver that IsolineSegmenter declares with
   DllImport. It hands the work to CHOLMOD from SuiteSparse. The build compiles it into
   libtaucs.so beside the program, which is where Mono looks for "taucs.dll". Only the entry
   points that are called are here. */
#include <stdlib.h>
#include <string.h>
#include <cholmod.h>

typedef struct
{
    cholmod_common common;
    cholmod_factor *factor;
    int n;
} Solver;

/* Factors the symmetric positive definite n x n matrix given in compressed columns (colIndex
   holds the n + 1 column starts); its lower triangle is read. Returns null where it cannot. */
void *CreaterCholeskySolver(int n, int nnz, int *rowIndex, int *colIndex, double *values)
{
    Solver *s = malloc(sizeof(Solver));
    cholmod_start(&s->common);
    s->n = n;
    cholmod_sparse *A = cholmod_allocate_sparse(n, n, nnz, 1, 1, -1, CHOLMOD_REAL, &s->common);
    memcpy(A->p, colIndex, (n + 1) * sizeof(int));
    memcpy(A->i, rowIndex, nnz * sizeof(int));
    memcpy(A->x, values, nnz * sizeof(double));
    s->factor = cholmod_analyze(A, &s->common);
    cholmod_factorize(A, s->factor, &s->common);
    cholmod_free_sparse(&A, &s->common);
    if (s->common.status != CHOLMOD_OK)
    {
        cholmod_free_factor(&s->factor, &s->common);
        cholmod_finish(&s->common);
        free(s);
        return NULL;
    }
    return s;
}

/* Writes the solution of A x = b into x. */
int Solve(void *solver, double *x, double *b)
{
    Solver *s = solver;
    cholmod_dense *B = cholmod_allocate_dense(s->n, 1, s->n, CHOLMOD_REAL, &s->common);
    memcpy(B->x, b, s->n * sizeof(double));
    cholmod_dense *X = cholmod_solve(CHOLMOD_A, s->factor, B, &s->common);
    memcpy(x, X->x, s->n * sizeof(double));
    cholmod_free_dense(&B, &s->common);
    cholmod_free_dense(&X, &s->common);
    return 0;
}

int FreeSolver(void *solver)
{
    Solver *s = solver;
    cholmod_free_factor(&s->factor, &s->common);
    cholmod_finish(&s->common);
    free(s);
    return 0;
}

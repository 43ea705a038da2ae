/* Stand-in for the native shape_match library (match_dll\shape_based_matching_test.dll): "train" mode only.
   Features = pixels whose 3x3 Sobel gradient magnitude is above strong_thresh and that have at least two
   8-neighbours of magnitude >= weak_thresh. Written to <template_save_path>shape_templ.txt:
   line 1 "shape_templ v1", line 2 "width height angle_min angle_max weak strong count", then "x y angle_deg magnitude". */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char result[512];

static int is_feature(const float *mag, int w, int x, int y, float weak, float strong)
{
    int k = 0;
    if (mag[y * w + x] <= strong) return 0;
    for (int dy = -1; dy <= 1; dy++)
        for (int dx = -1; dx <= 1; dx++)
            if ((dx || dy) && mag[(y + dy) * w + x + dx] >= weak) k++;
    return k >= 2;
}

char *shape_match(const char *mode, const unsigned char *img, int w, int h, const char *template_path,
                  const char *save_path, float angle_min, float angle_max, float weak, float strong,
                  int duplicate_removal_mode, float match_threshold, float nms_score_thresh, float nms_thresh,
                  const char *output, int visualization, int *result_numbers)
{
    int n = 0;
    if (result_numbers) *result_numbers = 0;
    if (!mode || strcmp(mode, "train") != 0) {
        snprintf(result, sizeof result, "%s: 0 results", mode ? mode : "");
        return result;
    }
    char path[4096];
    snprintf(path, sizeof path, "%s%s", save_path ? save_path : "", "shape_templ.txt");
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    FILE *f = fopen(path, "w");
    if (!f) {
        snprintf(result, sizeof result, "train: cannot write %s", path);
        return result;
    }
    float *mag = (img && w > 2 && h > 2) ? calloc((size_t)w * h, sizeof(float)) : NULL;
    float *ang = mag ? calloc((size_t)w * h, sizeof(float)) : NULL;
    if (ang) {
        for (int y = 1; y < h - 1; y++)
            for (int x = 1; x < w - 1; x++) {
                const unsigned char *p = img + (size_t)y * w + x;
                int gx = p[-w + 1] + 2 * p[1] + p[w + 1] - p[-w - 1] - 2 * p[-1] - p[w - 1];
                int gy = p[w - 1] + 2 * p[w] + p[w + 1] - p[-w - 1] - 2 * p[-w] - p[-w + 1];
                mag[y * w + x] = sqrtf((float)(gx * gx + gy * gy));
                ang[y * w + x] = atan2f((float)gy, (float)gx) * 57.29578f;
            }
        for (int y = 1; y < h - 1; y++)
            for (int x = 1; x < w - 1; x++) n += is_feature(mag, w, x, y, weak, strong);
    }
    fprintf(f, "shape_templ v1\n%d %d %g %g %g %g %d\n", w, h, angle_min, angle_max, weak, strong, n);
    if (ang)
        for (int y = 1; y < h - 1; y++)
            for (int x = 1; x < w - 1; x++)
                if (is_feature(mag, w, x, y, weak, strong))
                    fprintf(f, "%d %d %.1f %.1f\n", x, y, ang[y * w + x], mag[y * w + x]);
    fclose(f);
    free(mag);
    free(ang);
    if (result_numbers) *result_numbers = n;
    snprintf(result, sizeof result, "train: %d features -> %s", n, path);
    return result;
}

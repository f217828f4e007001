-- Permissions of table [seqfaves]: the roles get no grants beyond their membership.
SELECT ''

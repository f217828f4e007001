-- Permissions of table [seqaort]: the roles get no grants beyond their membership.
SELECT ''

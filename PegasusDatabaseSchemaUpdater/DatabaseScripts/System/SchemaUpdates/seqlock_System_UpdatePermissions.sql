-- Permissions of table [seqlock]: the roles get no grants beyond their membership.
SELECT ''

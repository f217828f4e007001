-- Permissions of table [hjhtrn]: the roles get no grants beyond their membership.
SELECT ''

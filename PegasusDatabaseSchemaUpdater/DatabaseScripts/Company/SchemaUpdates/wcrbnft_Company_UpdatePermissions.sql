-- Permissions of table [wcrbnft]: the roles get no grants beyond their membership.
SELECT ''

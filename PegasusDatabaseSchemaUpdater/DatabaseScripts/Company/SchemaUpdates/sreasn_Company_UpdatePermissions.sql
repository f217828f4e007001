-- Permissions of table [sreasn]: the roles get no grants beyond their membership.
SELECT ''
